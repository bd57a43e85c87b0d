using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading;
using Pelretro.Config;
using Pelretro.ScanTools;
using Xunit;
using static Pelretro.Messaging.MessagingTypes;

namespace Pelretro.Tests.ScanToolsConfigTests
{
    public class ScanToolsConfigTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "st-config-" + Guid.NewGuid().ToString("N"));

        public ScanToolsConfigTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { try { Directory.Delete(dir, true); } catch { } }

        private string write(string name, string text)
        {
            string path = Path.Combine(dir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>A Products.ini whose CRC is stamped by ProductsIni's own save path.</summary>
        private void writeProducts(string folder, string version)
        {
            Directory.CreateDirectory(folder);
            using (ConfigFileTree tree = new ConfigFileTree(folder, string.Empty, false, null, false, false))
            using (ProductsIni products = new ProductsIni(tree, "Products.ini"))
            {
                products.System_Version = version;
                products.Save(true);
            }
        }

        /// <summary>
        /// Writes into folder an exe Pelretro.CfgTest (version 9.1.0.0) whose Main hands its arguments to <see cref="CfgTestMain"/>:
        /// as entry assembly it makes BaseConfig put CfgTest.conf, settings/ and the system folder there.
        /// </summary>
        private static string writeProgram(string folder)
        {
            AssemblyBuilder assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(
                new AssemblyName("Pelretro.CfgTest") { Version = new Version(9, 1, 0, 0) }, AssemblyBuilderAccess.Save, folder);
            TypeBuilder program = assembly.DefineDynamicModule("Pelretro.CfgTest", "Pelretro.CfgTest.exe").DefineType("Program");
            MethodBuilder main = program.DefineMethod("Main", MethodAttributes.Static | MethodAttributes.Public, typeof(void), new[] { typeof(string[]) });
            ILGenerator il = main.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Call, typeof(ScanToolsConfigTests).GetMethod(nameof(CfgTestMain)));
            il.Emit(OpCodes.Ret);
            program.CreateType();
            assembly.SetEntryPoint(main);
            assembly.Save("Pelretro.CfgTest.exe");
            return Path.Combine(folder, "Pelretro.CfgTest.exe");
        }

        /// <summary>
        /// The exe's Main. "restart": note what RestartThisProcess gives; "/WaitProcessTermination": wait, then note the
        /// arguments. Without arguments (run inside an AppDomain) nothing.
        /// </summary>
        public static void CfgTestMain(string[] args)
        {
            string folder = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            if (args.Contains("restart"))
                File.WriteAllText(Path.Combine(folder, "restarted"), CommandLine.RestartThisProcess().ToString());
            else if (args.Length > 0)
            {
                CommandLine.HandleCommandLineWait();
                File.WriteAllText(Path.Combine(folder, "waited"), string.Join(" ", args));
            }
        }

        /// <summary>
        /// Runs body in a new AppDomain whose entry assembly is the exe written into folder; the domain's
        /// assemblies are shadow-copied below folder, so files put beside Pelretro.ScanTools.dll land there too.
        /// </summary>
        private static void inApplicationFolder(string folder, CrossAppDomainDelegate body)
        {
            string exe = writeProgram(folder);
            AppDomainSetup setup = AppDomain.CurrentDomain.SetupInformation;
            setup.ShadowCopyFiles = "true";
            setup.ShadowCopyDirectories = setup.ApplicationBase;
            setup.CachePath = folder;
            setup.ApplicationName = "CfgTest";
            AppDomain domain = AppDomain.CreateDomain("CfgTest", null, setup);
            try
            {
                domain.SetData("folder", folder);
                domain.ExecuteAssembly(exe);
                domain.DoCallBack(body);
            }
            finally { AppDomain.Unload(domain); }
        }

        [Fact]
        public void ModuleConfigBuildsLocalSystemFolderLoadsAndSavesBack()
        {
            write(@"server/system/Defaults.ini", "[Font]\nDialog.Size=12\n[Correction]\nCount=1\n1.CorrectFrom=0\n1.CorrectTo=O\n");
            write(@"server/system/Belege.ini", "[Forms]\nCount=1\n[Form_1]\nCaption=Order\nName=ORD\nPages=3\n");
            writeProducts(Path.Combine(dir, "server", "system"), "9.1.0.0");
            inApplicationFolder(Directory.CreateDirectory(Path.Combine(dir, "app")).FullName, moduleConfigInApplicationFolder);
        }

        private static void moduleConfigInApplicationFolder()
        {
            string app = (string)AppDomain.CurrentDomain.GetData("folder");
            string server = Path.Combine(app, "..", "server", "system");
            using (ModuleConfig module = new ModuleConfig("cfgtest"))
            {
                Assert.True(module.InitializeConfAndSettings(null));
                Assert.Equal(Path.Combine(app, "CfgTest.conf"), module.BaseConfigFileName);
                Assert.True(File.Exists(module.BaseConfigFileName));
                module.ServerSystemFolder = server;
                Assert.True(module.InitializeBase(ModulTypes.ScanTool), module.LastError.ToString());
                Assert.Equal(ModuleConfig.LastErrorCode.NONE, module.LastError);
                Assert.StartsWith(app, module.LocalSystemFolder);
                Assert.True(File.Exists(Path.Combine(module.LocalSystemFolder, "Local.Defaults.ini")));
                Assert.NotNull(module.SystemFiles.GetConfigFileByFilenameSubSearch("Local.Belege.ini"));

                Assert.Equal(12, module.DefaultsIni.Font.Dialog.Size);
                Assert.Equal('O', module.DefaultsIni.Correction.CorrectionList.Single().To);

                module.DefaultsIni.Font.Dialog.Size = 14;
                module.DefaultsIni.SaveToConfigFile();
                module.Save();
                Assert.Empty(module.GetConfigFileOperationErrors());

                using (ConfigFileTree reread = new ConfigFileTree(module.LocalSystemFolder, string.Empty, false, new List<string> { "*.ini" }, false, false))
                using (DefaultsIni defaults = new DefaultsIni(reread, "Local.Defaults.ini"))
                    Assert.Equal(14, defaults.Font.Dialog.Size);
            }
        }

        [Fact]
        public void TypedIniClassesLoadMergeDefaultsAndSave()
        {
            // file, its text, open, a value, that value as loaded, a change (null: saved as merged), the value after reload, a default the save adds
            var cases = new (string file, string text, Func<ConfigFileTree, ParamListIni> open, Func<ParamListIni, object> read, object loaded, Action<ParamListIni> change, object reread, string added)[]
            {
                ("Defaults.ini", "[Font]\nDialog.Size=12\n", t => new DefaultsIni(t, "Defaults.ini"), i => ((DefaultsIni)i).Font.Dialog.Size, 12,
                    i => ((DefaultsIni)i).Font.Dialog.Size = 14, 14, "Version=9.0.1.1"),
                ("Products.ini", "[Version]\nVersion=9.2.0.0\n", t => new ProductsIni(t, "Products.ini"), i => ((ProductsIni)i).System_Version, "9.2.0.0",
                    null, "9.2.0.0", "VersionDate=2014-04-01T00:00:00"),
                ("Belege.ini", "[Forms]\nCount=1\n[Form_1]\nName=ORD\n", t => new BelegeIni(t, "Belege.ini"), i => ((BelegeIni)i)["ORD"].Pages, 2,
                    null, 2, "ExportFlag=-1"),
                ("{CfgTest.System}.ini", "[Application]\nLanguage=de\n", t => new ApplicationSettingsIni(t, "{CfgTest.System}.ini"), i => ((ApplicationSettingsIni)i).Application.Language.Sign, "de",
                    i => ((ApplicationSettingsIni)i).Application.Language = Pelretro.Translation.Language.French, "fr", "GUID="),
                ("KVTGUser.ini", "[KVTGUser]\nCount=1\n1.Username=anna\n", t => new KVTGUserIni(t, "KVTGUser.ini"), i => ((KVTGUserIni)i).KVTGUsers[1].Username, "anna",
                    i => ((KVTGUserIni)i).KVTGUsers[1].Username = "bert", "bert", "1.CheckCertificate.BestBefore=0"),
                ("Report.ini", "[Fields]\nCount=1\n1.Sign=NAME\n", t => new ReportIni(t, "Report.ini"), i => ((ReportIni)i).Report[1].Sign, "NAME",
                    null, "NAME", "1.Length=12"),
                ("Scan.dat", "[Info]\nForm=ORD\n", t => new DATFileIni(t, "Scan.dat"), i => ((DATFileIni)i).Info.Form, "ORD",
                    i => ((DATFileIni)i).Info.Form = "REP", "REP", "INT_SENDER="),
            };
            foreach (var c in cases)
            {
                string folder = Path.GetDirectoryName(write(Path.Combine(Path.GetFileNameWithoutExtension(c.file), c.file), c.text));
                using (ConfigFileTree tree = new ConfigFileTree(folder, string.Empty, false, null, false, false))
                using (ParamListIni ini = c.open(tree))
                {
                    Assert.False(ini.IsNew, c.file);
                    Assert.Equal(c.loaded, c.read(ini));
                    c.change?.Invoke(ini);
                    ini.Save();
                    Assert.Empty(ini.GetConfigFileOperationErrors());
                }
                Assert.Contains(c.added, File.ReadAllText(Path.Combine(folder, c.file)));
                using (ConfigFileTree tree = new ConfigFileTree(folder, string.Empty, false, null, false, false))
                using (ParamListIni ini = c.open(tree))
                    Assert.Equal(c.reread, c.read(ini));
            }

            // an OCR file merges its field keys into the text it is given
            string ocr = "[Name]\nPage=1\nCharLength=3-5\n[Name.Correction]\nCount=1\n1.CorrectFrom=0\n1.CorrectTo=O\n";
            bool modified = false;
            OCRFileIni ocrFile = new OCRFileIni(ref ocr, "Name.ocr", null, ref modified);
            Assert.True(modified);
            Assert.Contains("MaxAngle=-1", ocr);
            Assert.Equal(1, ocrFile.OCRFileSectionList.Single().Page);
            Assert.Equal('O', ocrFile.OCRFileSectionList.Single().Correction.CorrectionList.Single().To);

            // a field's correction adds the default separators to its own once, however often it is built
            using (ConfigFileTree tree = new ConfigFileTree(dir, string.Empty, false, new List<string> { "*.ini" }, false, false))
            using (DefaultsIni defaults = new DefaultsIni(tree, "Defaults.ini"))
            {
                IniConfig fieldIni = new IniConfig(false);
                fieldIni.LoadConfigFromString("[Name]\nPage=1\n[Name.Correction]\nWordSeparationChars=.\nWordSeparationLowerWords=von\n", true, false, false);
                var fields = new Pelretro.ScanTools.Parameter.OCRFile(fieldIni);
                fields.ParamList.FillListWithIni(fieldIni);
                new SectionCorrection(fields.ParamList, defaults, "Name.");
                SectionCorrection correction = new SectionCorrection(fields.ParamList, defaults, "Name.");
                Assert.Equal(". /-", correction.WordSeparationChars);
                Assert.Equal(new[] { "von", "im", "am", "in", "der", "die", "vor" }, correction.WordSeparationLowerWords);
            }

            // a 2D barcode format file gets the keys every layout has, and is saved
            string barcodePath = write(TwoDBarcodeFormatIni.IniName, "[GS1]\nRows=1\n1.Tags=A^B|C\n");
            using (ConfigFile file = new ConfigFile((Pelretro.Messaging.MsgConnect)null, barcodePath, ""))
            {
                TwoDBarcodeFormatIni barcodes = new TwoDBarcodeFormatIni();
                barcodes.Create(file);
                Assert.Equal(new[] { "A", "B" }, barcodes.BarcodeFormats.Single().Tags[0][0]);
                Assert.True(file.SaveModified());
            }
            Assert.Contains("RowSeparator=@", File.ReadAllText(barcodePath));
        }

        [Fact]
        public void BestCultureTakesTheLanguageOfTheSettingsIni()
        {
            inApplicationFolder(Directory.CreateDirectory(Path.Combine(dir, "app")).FullName, () =>
            {
                string scanTools = Path.GetDirectoryName(typeof(BestCulture).Assembly.Location);
                Assert.StartsWith((string)AppDomain.CurrentDomain.GetData("folder"), scanTools);
                using (ConfigFileTree tree = new ConfigFileTree(Path.Combine(scanTools, "settings", "CfgTest"), string.Empty, false, null, false, false))
                using (ApplicationSettingsIni settings = new ApplicationSettingsIni(tree, "{CfgTest.System}.ini"))
                {
                    settings.Application.Language = Pelretro.Translation.Language.French;
                    settings.Save();
                }
                CultureInfo before = Thread.CurrentThread.CurrentUICulture;
                try
                {
                    new BestCulture();
                    Assert.Equal("fr", Thread.CurrentThread.CurrentUICulture.Name);
                }
                finally { Thread.CurrentThread.CurrentUICulture = before; }
            });
        }

        /// <remarks>
        /// Mono names another managed process after its runtime binary (mono-sgen), not after its exe, so the restarted
        /// copy finds only itself by name and its wait ends at once; on Windows it waits for the first copy to end.
        /// </remarks>
        [Fact]
        public void RestartStartsACopyThatPassesTheWait()
        {
            string folder = Directory.CreateDirectory(Path.Combine(dir, "app")).FullName;
            System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo("mono", "\"" + writeProgram(folder) + "\" restart") { UseShellExecute = false };
            start.EnvironmentVariables["MONO_PATH"] = AppDomain.CurrentDomain.BaseDirectory;
            using (System.Diagnostics.Process first = System.Diagnostics.Process.Start(start))
                Assert.True(first.WaitForExit(20000));
            string waited = Path.Combine(folder, "waited");
            for (int i = 0; i < 100 && !File.Exists(waited); i++) Thread.Sleep(100);
            Assert.Equal("True", File.ReadAllText(Path.Combine(folder, "restarted")));
            Assert.Equal("/WaitProcessTermination", File.ReadAllText(waited));
        }

        [Fact]
        public void ProductsIniWithChangedTextFailsItsCrc()
        {
            writeProducts(dir, "9.1.0.0");
            using (ConfigFileTree tree = new ConfigFileTree(dir, string.Empty, false, null, false, false))
            using (ProductsIni products = new ProductsIni(tree, "Products.ini"))
                Assert.True(products.IsValidCRC);

            string path = Path.Combine(dir, "Products.ini");
            File.WriteAllText(path, File.ReadAllText(path).Replace("9.1.0.0", "9.9.0.0"));
            using (ConfigFileTree tree = new ConfigFileTree(dir, string.Empty, false, null, false, false))
            using (ProductsIni products = new ProductsIni(tree, "Products.ini"))
                Assert.False(products.IsValidCRC);
        }

        [Fact]
        public void MissingFileGivesDefaultsAndNoTreeEntry()
        {
            using (ConfigFileTree tree = new ConfigFileTree(dir, string.Empty, false, null, false, false))
            {
                Assert.Null(tree.GetConfigFileByFilenameSubSearch("Report.ini"));
                using (ReportIni report = new ReportIni(tree, "Report.ini"))
                {
                    Assert.True(report.IsNew);
                    Assert.Equal(0, report.Report.Count);
                }
            }
            using (ConfigFileTree missing = new ConfigFileTree(Path.Combine(dir, "none"), string.Empty, false, null, false, false))
                Assert.True(missing.LoadError);
        }

        [Fact]
        public void ParamListFillsFromIniAndExports()
        {
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                ParamList list = new ParamList()
                {
                    new ParamDef("S", "F", 1.5f, false, ParamDef.ParamTypes.Float, null),
                    new ParamDef("S", "D", 0.25, false, ParamDef.ParamTypes.Double, null),
                    new ParamDef("S", "B", false, false, ParamDef.ParamTypes.Boolean, null),
                    new ParamDef("S", "C", Color.Black.ToArgb(), false, ParamDef.ParamTypes.Color, null),
                    new ParamDef("S", "L", new List<string>(), false, ParamDef.ParamTypes.StringList, null),
                    new ParamDef("S", "G", Guid.Empty, false, ParamDef.ParamTypes.Guid, null),
                    new ParamDef("S", "P", string.Empty, false, ParamDef.ParamTypes.PrinterSettings, null),
                };
                Guid guid = Guid.NewGuid();
                IniConfig ini = new IniConfig();
                ini.LoadConfigFromString("[S]\nF=2.5\nD=3.75\nB=1\nC=$0000FF\nL=a,b\nG=" + guid + "\nP=\n");
                list.FillListWithIni(ini);

                Assert.Equal(2.5f, (float)list.GetParameter("S", "F").ParamValue);
                Assert.Equal(3.75, (double)list.GetParameter("S", "D").ParamValue);
                Assert.True((bool)list.GetParameter("S", "B").ParamValue);
                Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), ((Color)list.GetParameter("S", "C").ParamValue).ToArgb());
                Assert.Equal(new[] { "a", "b" }, (List<string>)list.GetParameter("S", "L").ParamValue);
                Assert.Equal(guid, (Guid)list.GetParameter("S", "G").ParamValue);
                Assert.Null(list.GetParameter("S", "P").ParamValue);

                IniConfig back = list.ToIniConfig();
                Assert.Equal("2.5", back.GetStringParamValue("S", "F"));
                Assert.Equal("1", back.GetStringParamValue("S", "B"));
                Assert.Equal("a,b", back.GetStringParamValue("S", "L"));

                // printer settings come only from printing types (Mono's PrinterSettings itself can't be binary-serialized)
                using (MemoryStream other = new MemoryStream())
                {
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(other, new System.Collections.ArrayList { "x" });
                    ini.LoadConfigFromString("[S]\nP=" + Convert.ToBase64String(other.ToArray()) + "\n");
                }
                Assert.Contains("not allowed", Assert.Throws<System.Runtime.Serialization.SerializationException>(() => list.FillListWithIni(ini)).Message);
            }
            finally { Thread.CurrentThread.CurrentCulture = before; }
        }

        [Fact]
        public void BelegeXmlConvertsFromIniAndRoundTrips()
        {
            string ini = write("Belege.ini", "[Forms]\nCount=2\n[Form_1]\nCaption=Order\nName=ORD\nPages=3\nPriority.Enable=0\n[Form_2]\nCaption=Report\nName=REP\n");
            BelegeXml belege = new BelegeXml();
            Assert.True(belege.Load(ini));
            Assert.Equal(3, belege.GetBeleg("ORD").Pages);
            Assert.False(belege.GetBeleg("ORD").PriorityEnable);
            Assert.Equal(2, belege.GetBeleg("REP").Pages);

            string xml = Path.Combine(dir, "Belege.xml");
            Assert.True(belege.Save(xml));
            BelegeXml loaded = new BelegeXml();
            Assert.True(loaded.Load(xml));
            Assert.Equal("Order", loaded.GetBeleg("ORD").Caption);

            // loaded again, it lists each form once; a damaged file leaves the loaded forms in place
            Assert.True(loaded.Load(xml));
            Assert.Equal(new[] { "ORD", "REP" }, loaded.PredefinedFormIDs);
            Assert.False(loaded.Load(write("Damaged.xml", "no form list")));
            Assert.Equal("Order", loaded.GetBeleg("ORD").Caption);
        }

        [Serializable]
        public class Note : SerializeableMember
        {
            public string Text;
            public int Serialized;
            [NonSerialized] public bool Restored;
            public void BeforeSerialization() => Serialized++;
            public void AfterSerialization() => Restored = true;
        }

        [Fact]
        public void SerializeXmlAndSerializeableListRoundTrip()
        {
            using (ConfigFileTree tree = new ConfigFileTree(dir, string.Empty, false, null, false, false))
            using (SerializeXml<SystemXml, object> xml = new SerializeXml<SystemXml, object>(null, null, tree, "System.xml"))
                Assert.True(xml.Save(new SystemXml()));
            using (ConfigFileTree tree = new ConfigFileTree(dir, string.Empty, false, null, false, false))
            using (SerializeXml<SystemXml, object> xml = new SerializeXml<SystemXml, object>(null, null, tree, "System.xml"))
            {
                SystemXml loaded = xml.Load();
                Assert.Equal(new SystemXml().GetAllFiles(@"C:\Pelretro", Pelretro.ScanTools.Resources.ConfigFileType.All).Count,
                    loaded.GetAllFiles(@"C:\Pelretro", Pelretro.ScanTools.Resources.ConfigFileType.All).Count);
                Assert.True(xml.ContentEquals(loaded));
            }

            string path = Path.Combine(dir, "notes.bin");
            SerializeableList<Note> notes = new SerializeableList<Note> { new Note { Text = "a" }, new Note { Text = "b" } };
            notes.Save(path);
            SerializeableList<Note> back = new SerializeableList<Note>();
            back.Load(path);
            Assert.Equal(new[] { "a", "b" }, back.Select(n => n.Text));
            Assert.All(back, n => Assert.True(n.Restored && n.Serialized == 1));
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void SystemXmlListsSystemFilesWithLocalNames()
        {
            SystemXml system = new SystemXml();
            List<FileDescription> files = system.GetAllFiles(@"C:\Pelretro\system\", Pelretro.ScanTools.Resources.ConfigFileType.All);
            FileDescription defaults = files.Single(f => f.RemoteFilename == "Defaults.ini");
            Assert.Equal("Local.Defaults.ini", defaults.LocalFileName);
            Assert.Equal(@"C:\Pelretro\system\", defaults.FilePath);
            Assert.Contains(files, f => f.FilePath == @"C:\Pelretro\system\forms\" && f.RemoteFilename == "*.ini");

            List<FileDescription> protectedFiles = system.GetAllFiles(@"C:\Pelretro", Pelretro.ScanTools.Resources.ConfigFileType.ProtectedFile);
            Assert.Contains(protectedFiles, f => f.RemoteFilename == "Products.ini");
            Assert.DoesNotContain(protectedFiles, f => f.RemoteFilename == "Defaults.ini");
        }
    }
}
namespace Pelretro.Tests.ScanToolsConfigTests
{
    public class ScanToolsDbConnectionTests
    {
        [Fact]
        public void MakeConnectionOpensTheDatabaseOfDefaultsIni()
        {
            var facts = new Dictionary<string, string> { ["PELRETRO_DB_HOST"] = "127.0.0.1", ["PELRETRO_PG_PORT"] = "55432",
                ["PELRETRO_PG_USER"] = "pelretro", ["PELRETRO_PG_PASSWORD"] = "pelretro", ["PELRETRO_PG_DB"] = "pelretro_test" };
            string env = Path.Combine(Environment.GetEnvironmentVariable("PELRETRO_DB_ROOT") ?? "/tmp/pelretro-db", "env");
            if (File.Exists(env))
                foreach (string line in File.ReadAllLines(env).Where(l => l.StartsWith("export ") && l.Contains('=')))
                {
                    string[] kv = line.Substring(7).Split(new[] { '=' }, 2);
                    facts[kv[0]] = kv[1].Trim('\'');
                }
            string dir = Path.Combine(Path.GetTempPath(), "st-db-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                File.WriteAllText(Path.Combine(dir, "Defaults.ini"), $"[Database]\nCount=1\n1.Type=4\n1.Server={facts["PELRETRO_DB_HOST"]}\n1.Port={facts["PELRETRO_PG_PORT"]}\n" +
                    $"1.Database={facts["PELRETRO_PG_DB"]}\n1.Schema=public\n1.Username={facts["PELRETRO_PG_USER"]}\n1.Password={facts["PELRETRO_PG_PASSWORD"]}\n");
                List<string> logged = new List<string>();
                using (ConfigFileTree tree = new ConfigFileTree(dir, string.Empty, false, null, false, false))
                using (DefaultsIni defaults = new DefaultsIni(tree, "Defaults.ini"))
                {
                    DbConnection.ConnectionProperties properties = new DbConnection().MakeConnection((t, l) => logged.Add(t), ProtocolLevels.ERROR, 1, defaults);
                    Assert.NotNull(properties);
                    Assert.Equal(Pelretro.DBConnect.DLLResources.ErrorCode.Null, properties.ConnectionOpenError);
                    properties.Connection.Dispose();
                    properties.Connect.Dispose();
                }
            }
            finally { Directory.Delete(dir, true); }
        }
    }
}
