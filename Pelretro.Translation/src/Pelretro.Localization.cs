/*
 * Resolves localized strings and prepares satellite resource assemblies. Both GetString overloads
 * first ask registered ITranslationProvider instances in the order they were added, under a shared
 * lock, and return the first non-empty answer. Otherwise they read embedded resources of the
 * executing assembly for the current UI culture, and the two-argument form falls back further to
 * the one-argument form. ExtractSatellites writes one satellite assembly per known language next
 * to the executing assembly and records failures in static state that GetFatalError reports, so it
 * must run before GetFatalError. The remaining methods use reflection to swap the static resource
 * manager field of a resource class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Linq;
using System.Globalization;
using Pelretro;

namespace Pelretro
{
    public class Localization
    {
        /// <summary>
        /// Null until ExtractSatellites runs. Afterwards it holds the destination paths whose
        /// content could not be written or confirmed, one per line, and GetFatalError tells these
        /// two states apart.
        /// </summary>
        static string stillNeedingUpdate = null;
        /// <summary>
        /// Accumulates exception messages from ExtractSatellites joined with newlines, and starts
        /// empty on each run.
        /// </summary>
        static string exceptions = null;

        private Localization instance = new Localization();
        private Localization()
        {
            // no public constructor
        }
        /// <summary>
        /// Provider answers win over embedded resources. A null or empty provider result counts as
        /// no answer, so the next provider is asked. The lock is held only while walking the list,
        /// not while reading resources.
        /// </summary>
        public static string GetString(string ResourceName)
        {
            lock (translationProviderListLock)
            {
                foreach (var TranslationProvider in translationProvider)
                {
                    string Result = TranslationProvider.GetString(ResourceName);
                    if (!string.IsNullOrEmpty(Result))
                        return Result;
                }
            }

            // The core table name is the class namespace plus TCORE, giving Pelretro.TCORE. Lookup
            // ignores case and uses the thread's current UI culture.
            string TCoreResourceName = string.Format("{0}.TCORE", typeof(Localization).Namespace);
            ResourceManager TCoreRessourceMan = new ResourceManager(TCoreResourceName, Assembly.GetExecutingAssembly());
            TCoreRessourceMan.IgnoreCase = true;
            return TCoreRessourceMan.GetString(ResourceName, Thread.CurrentThread.CurrentUICulture);
        }
        public static string GetString(string ApplicationName, string ResourceName)
        {
            lock (translationProviderListLock)
            {
                foreach (var TranslationProvider in translationProvider)
                {
                    string Result = TranslationProvider.GetString(ApplicationName, ResourceName);
                    if (!string.IsNullOrEmpty(Result))
                        return Result;
                }
            }

            string Value = string.Empty;

            // The application table name prefixes T to ApplicationName, so "SCAN" gives
            // Pelretro.TSCAN.
            string CombinedResourceName = string.Format("{0}.T{1}", typeof(Localization).Namespace, ApplicationName);
            ResourceManager Resource = new ResourceManager(CombinedResourceName, Assembly.GetExecutingAssembly());
            Resource.IgnoreCase = true;

            // ResourceManager.GetString throws MissingManifestResourceException when no such table
            // is embedded, so the lookup runs only when some manifest resource name starts with
            // the base name.
            string[] ResourceNames = Assembly.GetExecutingAssembly().GetManifestResourceNames();
            var FoundName = ResourceNames.FirstOrDefault(N => N.StartsWith(Resource.BaseName, StringComparison.OrdinalIgnoreCase));
            if (!string.IsNullOrEmpty(FoundName))
                Value = Resource.GetString(ResourceName, Thread.CurrentThread.CurrentUICulture);

            // An empty or missing application entry falls back to the core table, so application
            // tables need only the keys they override.
            if (string.IsNullOrEmpty(Value))
                Value = GetString(ResourceName);

            return Value;
        }
        /// <summary>
        /// Due to unknown reasons, satellite assemblies are not found in some cases. This is a workaround.
        /// Just call this method once at init and all satellite assemblies are copied to app folder.
        /// </summary>
        public static void ExtractSatellites()
        {
            // Resetting both to empty rather than null marks that extraction ran. GetFatalError
            // then reports success only if no destination gets added below.
            stillNeedingUpdate = string.Empty;
            exceptions = string.Empty;
            CultureInfo CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // The UI culture is switched to invariant while extracting so that the
                // parameterless-culture lookups below read neutral resources. The finally block
                // restores it even if an exception escapes.
                Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;

                Assembly CurrentAssembly = Assembly.GetExecutingAssembly();
                string AppLocation = CurrentAssembly.Location;
                // Follows the .NET satellite naming convention. For an executing assembly App.dll,
                // the French copy goes to a "fr" subfolder as App.resources.dll.
                string AssemblyName = Path.GetFileNameWithoutExtension(AppLocation) + ".resources.dll";

                foreach (Translation.Language language in Translation.Language.KnownLanguages)
                {
                    // The language marked Integrated (German) is skipped and gets no satellite
                    // file.
                    if (language == Translation.Language.Integrated)
                        continue;

                    string LanguageSign = language.Sign;
                    Byte[] Buffer = (Byte[])SatelliteAssemblies.ResourceManager.GetObject(LanguageSign);

                    string directory = Path.Combine(Path.GetDirectoryName(AppLocation), LanguageSign);
                    string Destination = Path.Combine(directory, AssemblyName);
                    // Treated as failed until the write completes. Either a successful write or
                    // the byte comparison below clears it.
                    bool OverwriteFailed = true;
                    try
                    {
                        Directory.CreateDirectory(directory);
                        if (File.Exists(Destination))
                            File.Delete(Destination);
                        File.WriteAllBytes(Destination, Buffer);
                        OverwriteFailed = false;
                    }
                    catch (Exception ex)
                    {
                        // assemblies are all already in use as loaded assembly from app.config
                        exceptions = string.Join(Environment.NewLine, exceptions, ex.Message);
                        // A file that cannot be replaced still counts as up to date if its length
                        // and bytes match the buffer. For example, a locked 40960-byte file
                        // identical to a 40960-byte buffer passes, while a different length leaves
                        // the flag set without reading the file.
                        try
                        {
                            FileInfo FI = new FileInfo(Destination);
                            if (FI.Length == Buffer.Length)
                            {
                                Byte[] OtherBuffer = File.ReadAllBytes(Destination);
                                bool OldFileIsChengedOrExtractionIsOmitted = Buffer.SequenceEqual<Byte>(OtherBuffer);
                                OverwriteFailed = !OldFileIsChengedOrExtractionIsOmitted;
                            }
                        }
                        catch (Exception ex2)
                        {
                            exceptions = string.Join(Environment.NewLine, exceptions, ex2.Message);
                        }
                    }

                    // Each unconfirmed destination is appended on its own line for the message
                    // built in GetFatalError.
                    if (OverwriteFailed)
                        stillNeedingUpdate += Destination + Environment.NewLine;
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = CurrentUICulture;
            }
        }
        /// <summary>
        /// Returns actually an error text or null when all is Okay.
        /// </summary>
        public static string GetFatalError()
        {
            // There are three outcomes. Null state means extraction never ran. A non-empty list
            // yields a message naming the files plus the collected exception text. An empty list
            // returns null.
            if (stillNeedingUpdate == null)
                return "CheckSatellites() called without calling Pelretro.Translation.ExtractSatellites().";
            else if (stillNeedingUpdate.Length > 0)
            {
                string Message = "Following resource files require an update:" + Environment.NewLine + stillNeedingUpdate + Environment.NewLine + "update on these files failed (files in use, read-only or missing rights).";
                if (exceptions != null)
                    Message += Environment.NewLine + Environment.NewLine + "Exceptions occured:" + Environment.NewLine + exceptions;
                return Message;
            }
            else
                return null;
        }

        /// <summary>
        /// Activates the Pelretro resource manager for the given resource class.
        /// </summary>
        public static void ActivatePelretroResourceManagerForTClass(string TClassName)
        {
            // The full type name is the namespace plus TClassName, so TSCAN becomes
            // Pelretro.TSCAN. The replacement manager reads the embedded table of that same name.
            string TCoreResourceName = string.Format("{0}.{1}", typeof(Localization).Namespace, TClassName);
            ReplaceTClassResourceManager(TClassName, new PelretroResourceManager(TCoreResourceName, Assembly.GetExecutingAssembly()));
        }

        private static void ReplaceTClassResourceManager(string TClassName, ResourceManager NewResourceManager)
        {
            if (NewResourceManager == null)
                throw new ArgumentNullException("Instance for NewResourceManager needed");

            if (string.IsNullOrEmpty(TClassName))
                throw new ArgumentNullException("TClassName have to contain the name of a resource");

            string TCoreResourceName = string.Format("{0}.{1}", typeof(Localization).Namespace, TClassName);
            // Type.GetType with a namespace-qualified name searches the calling assembly and the
            // core library. A null result is turned into an ArgumentException by the overload
            // below.
            Type T = Type.GetType(TCoreResourceName);
            ReplaceTClassResourceManager(T, NewResourceManager);
        }
        /// <summary>
        /// Expects a type with a private static field named resourceMan, the pattern used by
        /// generated resource classes. Overwriting it routes that class's later lookups through
        /// NewResourceManager. An unknown or null type surfaces as ArgumentException.
        /// </summary>
        public static void ReplaceTClassResourceManager(Type TType, ResourceManager NewResourceManager)
        {
            try
            {
                if (TType == null)
                    throw new TypeLoadException();
                FieldInfo FI = TType.GetField("resourceMan", BindingFlags.NonPublic | BindingFlags.Static);
                // For a static field, SetValue ignores the object argument, so the write affects
                // every use of the class.
                FI.SetValue(Activator.CreateInstance(TType, true), NewResourceManager);
            }
            catch (TypeLoadException)
            {
                throw new ArgumentException("The Resource is unknown. Available resources are TSCAN, TADMINCONTROL etc. ");
            }
        }

        /// <summary>
        /// Providers are consulted in the order added, and the list only grows. Every read and
        /// write goes through translationProviderListLock.
        /// </summary>
        private static List<ITranslationProvider> translationProvider = new List<ITranslationProvider>();
        private static object translationProviderListLock = new object();
        public static void AddTranslationProvider(ITranslationProvider Provider)
        {
            lock (translationProviderListLock)
            {
                translationProvider.Add(Provider);
            }
        }
    }
    /// <summary>
    /// A provider returns null or empty to defer to the next provider or to embedded resources.
    /// </summary>
    public interface ITranslationProvider
    {
        string GetString(string Name);
        string GetString(string AppName, string Name);
    }
}
