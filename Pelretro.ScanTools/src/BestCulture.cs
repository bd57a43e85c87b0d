/*
 * Sets the current thread's UI culture when a BestCulture is constructed. It searches the settings
 * folder beside the executing assembly for files matching a pattern built from the entry
 * assembly's name. From the newest match it reads Application/Language; with no match it keeps the
 * thread's current UI culture name. Values of two or more characters not starting with en, de or
 * fr become en.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.IO;
using System.Threading;
using System.Globalization;
using System.Reflection;
using Pelretro.Config;

namespace Pelretro.ScanTools
{
    public class BestCulture
    {
        private string ApplicationName
        {
            get
            {
                // Returns the text after the last dot of the entry assembly name, e.g.
                // Pelretro.ScanTools gives ScanTools; a name without a dot is returned whole.
                AssemblyName name = Assembly.GetEntryAssembly().GetName();
                if (name.Name.LastIndexOf('.') != -1)
                    return name.Name.Substring(name.Name.LastIndexOf('.') + 1);
                else
                    return name.Name;
            }
        }

        public BestCulture()
        {
            CoreLib SearchFile = new CoreLib(null);
            string Language = "en";
            try
            {
                // The doubled braces are literal, so for ScanTools the pattern becomes
                // {ScanTools.System}.ini.
                List<string> files = SearchFile.DirSearch(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "settings"), 
                    String.Format(@"{{{0}.System}}.ini", ApplicationName));
                if (files.Count > 0)
                {
                    string lastFile = files[0];
                    DateTime lastDateTime = File.GetLastWriteTime(lastFile);
                    // Keeps the file with the latest write time; on a tie the earlier file in the
                    // list wins.
                    for (int i = 1; i < files.Count; i++)
                    {
                        if (File.GetLastWriteTime(files[i]) > lastDateTime)
                        {
                            lastFile = files[i];
                            lastDateTime = File.GetLastWriteTime(lastFile);
                        }
                    }
                    if (File.Exists(lastFile))
                    {
                        IniConfig iniConfiFile = new IniConfig();
                        iniConfiFile.LoadConfig(lastFile, true);

                        Language = iniConfiFile.GetStringParamValue("Application", "Language", "en");
                    }
                }
                else
                {
                    Language = Thread.CurrentThread.CurrentUICulture.ToString();
                }
                if (Language.Length >= 2)
                    if (!Language.StartsWith("en") && !Language.StartsWith("de") && !Language.StartsWith("fr"))
                        Language = "en";
            }
            catch
            {
            }
            // If the chosen name is not a culture CultureInfo accepts, the catch sets en instead.
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(Language);
            }
            catch
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            }
        }
    }
}
