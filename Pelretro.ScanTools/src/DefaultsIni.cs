namespace Pelretro.ScanTools
{
    #region namespaces

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;

    using Pelretro.Config;
    using Pelretro.ScanTools.Parameter;
    using static CoreLib;

    #endregion namespaces

    /// <summary>
    /// Zugriff auf das <b>Scantools</b> Default Konfigurations-File <i>Defaults.ini</i>
    /// </summary>
    /// <seealso cref="Pelretro.ScanTools.ConfigClient 'DefaultsIni'"/>
    /// <seealso cref="Defaults"/>
    /// <seealso cref="Pelretro.Config.ConfigFileTree 'ConfigFileTree'"/>
    public class DefaultsIni : ParamListIni
    {
        #region fields

        /// <summary>
        /// Controls access to the parameters in the Version section.
        /// </summary>
        public VersionSection Version;

        /// <summary>
        /// Controls access to the parameters in the Correction section.
        /// </summary>
        public CorrectionSection Correction;

        /// <summary>
        /// Controls access to the parameters in the Database section.
        /// </summary>
        public DatabaseSection Database;

        /// <summary>
        /// Controls access to the parameters in the Font section.
        /// </summary>
        public FontSection Font;

        /// <summary>
        /// Controls access to the parameters in the Lock section.
        /// </summary>
        public LockSection Lock;

        /// <summary>
        /// Controls access to the parameters in the OCR section.
        /// </summary>
        public OCRSection OCR;

        /// <summary>
        /// Controls access to the parameters in the System section.
        /// </summary>
        public SystemSection System;

        /// <summary>
        /// Controls access to the parameters in the WebService section.
        /// </summary>
        public WebServiceSection WebService;

        /// <summary>
        /// Controls access to the parameters in the Request section.
        /// </summary>
        public RequestSection Request;

        /// <summary>
        /// Controls access to the parameters in the History section.
        /// </summary>
        public HistorySection History;

        /// <summary>
        /// Controls access to the parameters in the FieldFormats section.
        /// </summary>
        public FieldFormatsSection FieldFormats;

        /// <summary>
        /// Controls access to the parameters in the FieldExtraction section.
        /// </summary>
        public FieldExtractionSection FieldExtraction;

        /// <summary>
        /// Controls access to the parameters in the Export section.
        /// </summary>
        public ExportSection Export;

        #endregion fields

        #region methods

        #region overridden methods from parent class ParamListIni
        /// <summary>
        /// Liefert die Default-Parameterliste für Konfigurationsclient "DefaultsIni".
        /// </summary>
        /// <returns>Liste mit den Default-Parameterwerten.</returns>
        protected override ParamList getDefaultParamList()
        {
            Defaults tmpDefaults = new Defaults();
            return tmpDefaults.ParamList;
        }

        #endregion

        #endregion

        #region properties

        /// <summary>
        /// Zeigt auf die entsprechende Instanz der Datei-Repräsentationen im Konfigurationsbaum.
        /// </summary>
        /// <seealso cref="ConfigFileTree">VORSICHT: Hier werden Dateien nicht nur relativ bezüglich ihres Pfades beschrieben.
        /// Stattdessen wird eine absolute Repöräsentation im <see cref="ConfigFileTree">ConfigFileTree</see> verwendet.
        /// So wird sichergestellt, dass Dateien unabhängig vom Aufrufkontext immer in dem für das Modul 
        /// freigegebenen Ordner liegen.</seealso>
        public Pelretro.Config.ConfigFileTree ConfigFileTree { get; private set; }

        #endregion properties
        #region constructors

        /// <summary>
        /// Erzeugt einen Client-Objekt vom Typ 'DefaultsIni'.
        /// </summary>
        /// <param name="ConfigFileTree">Gültige Instanz die die Dateien im Konfigurationsbaum repräsentiert.</param>        /// <param name="Filename">Dateiname der zu öffnenden Datei.</param>
        /// <remarks>Instanzen der Klasse DefaultsIni sollten immer mittels Factory zu Verfügung gestellt werden!</remarks>
        public DefaultsIni(ConfigFileTree ConfigFileTree, string Filename)
            : base(ConfigFileTree, false, Filename)
        {
            this.ConfigFileTree = ConfigFileTree;
            Version = new VersionSection(this);
            FieldExtraction = new FieldExtractionSection(this);
            Correction = new CorrectionSection(this);
            Database = new DatabaseSection(this);
            Font = new FontSection(this);
            Lock = new LockSection(this);
            OCR = new OCRSection(this);
            System = new SystemSection(this);
            WebService = new WebServiceSection(this);
            History = new HistorySection(this);
            Request = new RequestSection(this);
            FieldFormats = new FieldFormatsSection(this);
            Export = new ExportSection(this);
        }

        #endregion constructors

        /// <summary>
        /// Defines access to the parameters in the Version section.
        /// </summary>
        public class VersionSection
        {
            private DefaultsIni defaultsIni;

            /// <summary>
            /// Creates a new access object for parameters in the Version section.
            /// </summary>
            /// <param name="DefaultsIni">
            /// A client object defining the underlying control file.
            /// Use the DefaultIni.Version property for the default control file.
            /// </param>
            public VersionSection(DefaultsIni DefaultsIni)
            {
                defaultsIni = DefaultsIni;
            }

            /// <summary>The cpmtrol file version number.</summary>
            /// <remarks>
            /// required
            /// 
            /// The cpmtrol file version number.
            /// 
            /// </remarks> 
            public String Version
            {
                get
                {
                    return (String)defaultsIni.Parameters.GetParameter("Version", "Version").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("Version", "Version", value);
                }
            }

            /// <summary>Last time the control file was modified.</summary>
            /// <remarks>
            /// optional
            /// 
            /// Last time the control file was modified.
            /// 
            /// </remarks> 
            public String VersionDate
            {
                get
                {
                    return (String)defaultsIni.Parameters.GetParameter("Version", "VersionDate").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("Version", "VersionDate", value);
                }
            }
        }

        /// <summary>
        /// Defines access to the parameters in the Correction section.
        /// </summary>
        public class CorrectionSection
        {
            private DefaultsIni defaultsIni;

            private List<string> wordseparationLowerWordsDictionary = null;
            private List<string> wordseparationUpperWordsDictionary = null;
            private List<string> wordseparationIgnoreWordsDictionary = null;

            /// <summary>
            /// Creates a new access object for parameters in the Correction section.
            /// </summary>
            /// <param name="DefaultsIni">
            /// A client object defining the underlying control file.
            /// Use the DefaultIni.Correction property for the default control file.
            /// </param>
            public CorrectionSection(DefaultsIni defaultsIni)
            {
                this.defaultsIni = defaultsIni;
            }

            /// <summary>
            /// Zeichnene die das Wort begrenzen.
            /// </summary>
            public String WordSeparationChars
            {
                get
                {
                    return (String)defaultsIni.Parameters.GetParameter("Correction", "WordSeparationChars").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("Correction", "WordSeparationChars", value);
                }
            }

            /// <summary>
            /// Die Wörter, die stets klein geschireben werden.
            /// </summary>
            public List<string> WordSeparationLowerWords
            {
                get
                {
                    List<string> workingList = (List<string>)defaultsIni.Parameters.GetParameter("Correction", "WordSeparationLowerWords").ParamValue;
                    if (wordseparationLowerWordsDictionary == null)
                    {
                        wordseparationLowerWordsDictionary = new List<string>();

                        String dictFileName = string.Format(@"{0}\{1}", defaultsIni.ConfigFileTree.LocalTreeName, "Local.WordLowerDictionary.txt");

                        if (File.Exists(dictFileName))
                        {
                            FileStream fileStream = null;
                            try
                            {
                                fileStream = new FileStream(dictFileName, FileMode.Open, FileAccess.Read);
                                using (StreamReader reader = new StreamReader(fileStream))
                                {
                                    fileStream = null;
                                    wordseparationLowerWordsDictionary.AddRange(reader.ReadToEnd().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
                                }
                                workingList.AddRange(wordseparationLowerWordsDictionary);
                            }
                            catch (Exception)
                            {
                                wordseparationLowerWordsDictionary = null;
                            }
                            finally
                            {
                                if (fileStream != null)
                                    fileStream.Dispose();
                            }
                            fileStream = null;
                        }
                    }

                    return workingList;
                }
            }

            /// <summary>
            /// Die Wörter, die stets groß geschireben werden.
            /// </summary>
            public List<string> WordSeparationUpperWords
            {
                get
                {
                    List<string> workingList = (List<string>)defaultsIni.Parameters.GetParameter("Correction", "WordSeparationUpperWords").ParamValue;
                    if (wordseparationUpperWordsDictionary == null)
                    {
                        wordseparationUpperWordsDictionary = new List<string>();

                        String dictFileName = string.Format(@"{0}\{1}", defaultsIni.ConfigFileTree.LocalTreeName, "Local.WordUpperDictionary.txt");

                        if (File.Exists(dictFileName))
                        {
                            FileStream fileStream = null;
                            try
                            {
                                fileStream = new FileStream(dictFileName, FileMode.Open, FileAccess.Read);
                                using (StreamReader reader = new StreamReader(fileStream))
                                {
                                    fileStream = null;
                                    wordseparationUpperWordsDictionary.AddRange(reader.ReadToEnd().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
                                }
                                workingList.AddRange(wordseparationUpperWordsDictionary);
                            }
                            catch (Exception)
                            {
                                wordseparationUpperWordsDictionary = null;
                            }
                            finally
                            {
                                if (fileStream != null)
                                    fileStream.Dispose();
                            }
                            fileStream = null;
                        }
                    }

                    return workingList;
                }
            }

            /// <summary>
            /// Die Wörter, die ggf. auseinader gebrochen werden können.
            /// </summary>
            public List<string> WordSeparationIgnoreWords
            {
                get
                {
                    List<string> workingList = (List<string>)defaultsIni.Parameters.GetParameter("Correction", "WordSeparationIgnoreWords").ParamValue;
                    if (wordseparationIgnoreWordsDictionary == null)
                    {
                        wordseparationIgnoreWordsDictionary = new List<string>();

                        String dictFileName = string.Format(@"{0}\{1}", defaultsIni.ConfigFileTree.LocalTreeName, "Local.WordIgnoreDictionary.txt");

                        if (File.Exists(dictFileName))
                        {
                            FileStream fileStream = null;
                            try
                            {
                                fileStream = new FileStream(dictFileName, FileMode.Open, FileAccess.Read);
                                using (StreamReader reader = new StreamReader(fileStream))
                                {
                                    fileStream = null;
                                    wordseparationIgnoreWordsDictionary.AddRange(reader.ReadToEnd().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
                                }
                                workingList.AddRange(wordseparationIgnoreWordsDictionary);
                            }
                            catch (Exception)
                            {
                                wordseparationIgnoreWordsDictionary = null;
                            }
                            finally
                            {
                                if (fileStream != null)
                                    fileStream.Dispose();
                            }
                            fileStream = null;
                        }
                    }

                    return workingList;
                }
            }

            /// <summary>
            /// Ein Array, in dem die Zeichen, die bei einer "Säuberung" entfernt werden sollen.
            /// </summary>
            public List<string> RemoveCharacters
            {
                get
                {
                    return (List<string>)defaultsIni.Parameters.GetParameter("Correction", "RemoveCharacters").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("Correction", "RemoveCharacters", value);
                }
            }

            /// <summary>
            /// Die Anzahl der Korrekturzeichen.
            /// </summary>
            public int CorrectionCount
            {
                get
                {
                    return (int)defaultsIni.Parameters.GetParameter("Correction", "Count").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("Correction", "Count", value);
                }
            }

            /// <summary>
            /// Beschreibung eines einzelnen Korrekturzeichen.
            /// </summary>
            /// <param name="id">ID des gesuchten Korrekturzeichens.</param>
            public CorrectionDescription GetCorrectionDescription(int id)
            {
                return this[id];
            }

            /// <summary>
            /// Liesert eine Beschreibung eines einzelnen Korrekturzeichens.
            /// </summary>
            /// <param name="id">ID des gesuchten Korrekturzeichens.</param>
            public CorrectionDescription this[int id]
            {
                get
                {
                    CorrectionDescription correction = new CorrectionDescription(this.defaultsIni, id);
                    if (!correction.Defined)
                        return null;
                    return correction;
                }
            }

            /// <summary>
            /// Liefert alle definierten Korrekturen als Paare aus Ausgangs- und Ersatzzeichen.
            /// </summary>
            public List<CorrectionStructure> CorrectionList
            {
                get
                {
                    List<CorrectionStructure> corrections = new List<CorrectionStructure>();
                    int count = (int)defaultsIni.Parameters.GetParameter("Correction", "Count").ParamValue;
                    if (count > 0)
                    {
                        for (int correctionId = 1; correctionId <= count; correctionId++)
                        {
                            CorrectionDescription description = defaultsIni.Correction[correctionId];
                            string[] fromChars = description.CorrectionFrom.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            if (fromChars.Length != 0 && description.CorrectionTo != String.Empty)
                            {
                                foreach (string fromChar in fromChars)
                                    corrections.Add(new CorrectionStructure(fromChar[0], description.CorrectionTo[0]));
                            }
                        }
                    }
                    return corrections;
                }
            }

            /// <summary>
            /// Beschreibung eines einem einzelnen Korrekturzeichen.
            /// </summary>
            public class CorrectionDescription
            {
                private int id = 0;
                private DefaultsIni defaultsIni;

                /// <summary>
                /// Konstructor.
                /// </summary>
                /// <param name="defaultsIni">Die Parameterliste, aus der die zu korrigierenden entnommen werden sollen.</param>
                /// <param name="id">Die Id der zu korrigierenden Charactere.</param>
                public CorrectionDescription(DefaultsIni defaultsIni, int id)
                {
                    this.defaultsIni = defaultsIni;
                    this.id = id;
                }

                /// <summary>
                /// Liefert den Namen eines Parameters für ein einzelnes Korrekturzeichen.
                /// </summary>
                /// <param name="paramName">Name, auf den gesetzt werden soll.</param>
                /// <param name="Id">ID des Korrekturzeichens.</param>
                private string getCorrectionParamName(string paramName, int Id)
                {
                    return string.Format(paramName, Id);
                }

                /// <summary>
                /// Liefert den den Wert eines Korrekturparameters oder den Default-Wert.
                /// </summary>
                /// <param name="paramName">Der gesuchte Parametername.</param>
                /// <param name="CorrectionId">Die Id des Korrekturzeichen.</param>
                /// <param name="defaultValue">Der Defaultwert.</param>
                /// <returns>Genau dann der Wert des Parametername oder des DefaultWert.</returns>
                public object getCorrectionParam(string paramName, int CorrectionId, object defaultValue)
                {
                    ParamDef tmpDef = this.defaultsIni.Parameters.GetParameter("Correction", getCorrectionParamName(paramName, CorrectionId));
                    if (tmpDef == null)
                        return defaultValue;
                    return tmpDef.ParamValue;
                }

                /// <summary>
                /// Gibt an, ob das Korrekturzeichen mit diesem Id definiert ist.
                /// </summary>
                public bool Defined
                {
                    get
                    {
                        return CorrectionFrom != String.Empty;
                    }
                }

                /// <summary>
                /// Die Zeichen, die durch dieses Zeichen ersetzt werden sollen.
                /// </summary>
                public string CorrectionFrom
                {
                    get
                    {
                        return (string)this.getCorrectionParam("{0}.CorrectFrom", this.id, String.Empty);
                    }
                }

                /// <summary>
                /// Das Zeichen, welches einem anderen Zeichen ErsatzZeichen gesetzt werden soll.
                /// </summary>
                public string CorrectionTo
                {
                    get
                    {
                        return (string)this.getCorrectionParam("{0}.CorrectTo", this.id, String.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Defines access to the parameters in the Database section.
        /// </summary>
        public class DatabaseSection
        {
            private DefaultsIni defaultsIni;

            /// <summary>
            /// Creates a new access object for parameters in the Database section.
            /// </summary>
            /// <param name="DefaultsIni">
            /// A client object defining the underlying control file.
            /// Use the DefaultIni.Database property for the default control file.
            /// </param>
            public DatabaseSection(DefaultsIni defaultsIni)
            {
                this.defaultsIni = defaultsIni;
            }

            /// <summary>
            /// Beschreibung einer einzelner Datenbank.
            /// </summary>
            /// <param name="id">ID der gesuchten Datenbank.</param>
            public DatabaseDescription GetDatabaseDescription(int id)
            {
                return this[id];
            }

            /// <summary>
            /// Liesert eine Beschreibung einer einzelnen Datenbank.
            /// </summary>
            /// <param name="id">ID der gesuchten Datenbank.</param>
            public DatabaseDescription this[int id]
            {
                get
                {
                    DatabaseDescription database = new DatabaseDescription(defaultsIni, id);
                    if (!database.Defined)
                        return null;
                    return database;
                }
            }

            /// <summary>
            /// Anzahl der Datenbanken
            /// </summary>
            public int Count
            {
                get
                {
                    return (int)defaultsIni.Parameters.GetParameter("Database", "Count").ParamValue;
                }
            }

            /// <summary>
            /// Beschreibung einer einzelnen Datenbank.
            /// </summary>
            public class DatabaseDescription
            {
                private const int UndefinedType = -1;
                private int id = 0;
                private DefaultsIni defaultsIni;

                /// <summary>
                /// Konstructor.
                /// </summary>
                /// <param name="defaultsIni">Die Parameterliste, aus der die Datenbankdaten entnommen werden sollen.</param>
                /// <param name="id">Die Id der Datenbank.</param>
                public DatabaseDescription(DefaultsIni defaultsIni, int id)
                {
                    this.defaultsIni = defaultsIni;
                    this.id = id;
                }

                /// <summary>
                /// Liefert den Namen eines Datenbankparameters.
                /// </summary>
                /// <param name="paramName">Name, auf den gesuchten Parameter.</param>
                /// <param name="databaseId">ID der Datenbank.</param>
                private string getDatabaseParamName(string paramName, int databaseId)
                {
                    return string.Format(paramName, databaseId);
                }

                /// <summary>
                /// Liefert den den Wert eines Keys oder einen angegebenen Defaultwert.
                /// </summary>
                /// <param name="paramName">Der gewünschte Paramatername.</param>
                /// <param name="databaseId">Die gewünschte Datenbankid.</param>
                /// <param name="defaultValue">Der Default-Wert des gewünschen Parameter.</param>
                public object getDatabaseParam(string paramName, int databaseId, object defaultValue)
                {
                    ParamDef tmpDef = this.defaultsIni.Parameters.GetParameter("Database", getDatabaseParamName(paramName, databaseId));
                    if (tmpDef == null)
                        return defaultValue;
                    return tmpDef.ParamValue;
                }

                /// <summary>
                /// Gibt an, ob die zu überwachenden Datenbank mit ID definiert ist.
                /// </summary>
                public bool Defined
                {
                    get
                    {
                        return Type != UndefinedType;
                    }
                }

                /// <summary>
                /// Der Datenbanktyp.
                /// </summary>
                public int Type
                {
                    get
                    {
                        return (int)this.getDatabaseParam("{0}.Type", this.id, UndefinedType);
                    }
                }

                /// <summary>
                /// Der Connection String im OleDb-Format.
                /// </summary>
                public string ConnectionString
                {
                    get
                    {
                        return (string)this.getDatabaseParam("{0}.ConnectionString", this.id, "");
                    }
                }

                /// <summary>
                /// Der Datenbank-Server.
                /// </summary>
                public string Server
                {
                    get
                    {
                        return (string)this.getDatabaseParam("{0}.Server", this.id, "");
                    }
                }

                /// <summary>
                /// Der Datenbank-Provider.
                /// </summary>
                public string Provider
                {
                    get
                    {
                        return (string)this.getDatabaseParam("{0}.Provider", this.id, "");
                    }
                }

                /// <summary>
                /// Der Datenbank-Pfad.
                /// </summary>
                [Obsolete("does not match name of attached parameter, Database is not always a path (PostgreSQL), use property Database instead")]
                public string Path
                {
                    get
                    {
                        return (string)this.getDatabaseParam("{0}.Database", this.id, "");
                    }
                }

                /// <summary>
                /// Der Datenbankname.
                /// </summary>
                public string Database
                {
                    get
                    {
                        return (string)this.getDatabaseParam("{0}.Database", this.id, "");
                    }
                }

                /// <summary>
                /// Das Datenbankschema.
                /// </summary>
                public string Schema
                {
                    get
                    {
                        return (string)this.getDatabaseParam("{0}.Schema", this.id, "");
                    }
                }

                /// <summary>
                /// Der Port
                /// </summary>
                public string Port
                {
                    get
                    {
                        return (string)this.getDatabaseParam("{0}.Port", this.id, "");
                    }
                }

                /// <summary>
                /// Der Alias des Ports
                /// </summary>
                public string PortAlias
                {
                    get
                    {
                        return (string)this.getDatabaseParam("{0}.PortAlias", this.id, "");
                    }
                }

                /// <summary>
                /// Der User-Name.
                /// </summary>
                public string Username
                {
                    get
                    {
                        return (string)this.getDatabaseParam("{0}.Username", this.id, "");
                    }
                }

                /// <summary>
                /// Gets the role of the user
                /// </summary>
                public string Role
                {
                    get
                    {
                        return (string)this.getDatabaseParam("{0}.Role", this.id, "");
                    }
                }

                /// <summary>
                /// Das Passwort des Users.
                /// </summary>
                public string Password
                {
                    get
                    {
                        return (string)this.getDatabaseParam("{0}.Password", this.id, "");
                    }
                }
            }
        }

        /// <summary>
        /// Defines access to the parameters in the Font section.
        /// </summary>
        public class FontSection
        {
            private DefaultsIni defaultsIni;
            /// <summary>
            /// See <see cref="DialogSection"/>.
            /// </summary>
            public DialogSection Dialog;
            /// <summary>
            /// See <see cref="GeneralSection"/>.
            /// </summary>
            public GeneralSection General;
            /// <summary>
            /// See <see cref="GridSection"/>.
            /// </summary>
            public GridSection Grid;

            /// <summary>
            /// Creates a new access object for parameters in the Font section.
            /// </summary>
            /// <param name="DefaultsIni">
            /// A client object defining the underlying control file.
            /// Use the DefaultIni.Font property for the default control file.
            /// </param>
            public FontSection(DefaultsIni DefaultsIni)
            {
                defaultsIni = DefaultsIni;
                Dialog = new DialogSection(DefaultsIni);
                General = new GeneralSection(DefaultsIni);
                Grid = new GridSection(DefaultsIni);
            }

            /// <summary>
            /// Defines access to parameters in the Dialog Font section.
            /// </summary>
            public class DialogSection
            {
                private DefaultsIni defaultsIni;

                /// <summary>
                /// Creates a new access object for parameters in the Dialog Font section.
                /// </summary>
                /// <param name="DefaultsIni">
                /// A client object defining the underlying control file.
                /// Use the DefaultIni.Font.Dialog property for the default control file.
                /// </param>
                public DialogSection(DefaultsIni DefaultsIni)
                {
                    defaultsIni = DefaultsIni;
                }

                /// <summary>Schriftart für Dialoge.</summary>
                /// <remarks>
                /// required
                /// 
                /// Schriftart für Dialoge.
                /// 
                /// </remarks> 
                public String Name
                {
                    get
                    {
                        return (String)defaultsIni.Parameters.GetParameter("Font", "Dialog.Name").ParamValue;
                    }
                    set
                    {
                        defaultsIni.Parameters.SetParamValue("Font", "Dialog.Name", value);
                    }
                }

                /// <summary>Schriftgröße für Dialoge.</summary>
                /// <remarks>
                /// required
                /// 
                /// Schriftgröße für Dialoge.
                /// 
                /// </remarks> 
                public Int32 Size
                {
                    get
                    {
                        return (Int32)defaultsIni.Parameters.GetParameter("Font", "Dialog.Size").ParamValue;
                    }
                    set
                    {
                        defaultsIni.Parameters.SetParamValue("Font", "Dialog.Size", value);
                    }
                }

                /// <summary>Schriftstil für Dialoge.</summary>
                /// <remarks>
                /// required
                /// 
                /// Schriftstil für Dialoge.
                /// 
                /// </remarks> 
                public String Style
                {
                    get
                    {
                        return (String)defaultsIni.Parameters.GetParameter("Font", "Dialog.Style").ParamValue;
                    }
                    set
                    {
                        defaultsIni.Parameters.SetParamValue("Font", "Dialog.Style", value);
                    }
                }
            }

            /// <summary>
            /// Defines access to parameters in the General Font section.
            /// </summary>
            public class GeneralSection
            {
                private DefaultsIni defaultsIni;

                /// <summary>
                /// Creates a new access object for parameters in the General Font section.
                /// </summary>
                /// <param name="DefaultsIni">
                /// A client object defining the underlying control file.
                /// Use the DefaultIni.Font.General property for the default control file.
                /// </param>
                public GeneralSection(DefaultsIni DefaultsIni)
                {
                    defaultsIni = DefaultsIni;
                }

                /// <summary>Schriftart für allgemein verwendeten Text.</summary>
                /// <remarks>
                /// required
                /// 
                /// Schriftart für allgemein verwendeten Text.
                /// 
                /// </remarks> 
                public String Name
                {
                    get
                    {
                        return (String)defaultsIni.Parameters.GetParameter("Font", "General.Name").ParamValue;
                    }
                    set
                    {
                        defaultsIni.Parameters.SetParamValue("Font", "General.Name", value);
                    }
                }

                /// <summary>Schriftgröße für allgemein verwendeten Text.</summary>
                /// <remarks>
                /// required
                /// 
                /// Schriftgröße für allgemein verwendeten Text.
                /// 
                /// </remarks> 
                public Int32 Size
                {
                    get
                    {
                        return (Int32)defaultsIni.Parameters.GetParameter("Font", "General.Size").ParamValue;
                    }
                    set
                    {
                        defaultsIni.Parameters.SetParamValue("Font", "General.Size", value);
                    }
                }

                /// <summary>Schriftstil für allgemein verwendeten Text.</summary>
                /// <remarks>
                /// required
                /// 
                /// Schriftstil für allgemein verwendeten Text.
                /// 
                /// </remarks> 
                public String Style
                {
                    get
                    {
                        return (String)defaultsIni.Parameters.GetParameter("Font", "General.Style").ParamValue;
                    }
                    set
                    {
                        defaultsIni.Parameters.SetParamValue("Font", "General.Style", value);
                    }
                }
            }

            /// <summary>
            /// Defines access to parameters in the Grid Font section.
            /// </summary>
            public class GridSection
            {
                private DefaultsIni defaultsIni;

                /// <summary>
                /// Creates a new access object for parameters in the Grid Font section.
                /// </summary>
                /// <param name="DefaultsIni">
                /// A client object defining the underlying control file.
                /// Use the DefaultIni.Font.Grid property for the default control file.
                /// </param>
                public GridSection(DefaultsIni DefaultsIni)
                {
                    defaultsIni = DefaultsIni;
                }

                /// <summary>Schriftart für grafische Übersichten.</summary>
                /// <remarks>
                /// required
                /// 
                /// Schriftart für grafische Übersichten.
                /// 
                /// </remarks> 
                public String Name
                {
                    get
                    {
                        return (String)defaultsIni.Parameters.GetParameter("Font", "Grid.Name").ParamValue;
                    }
                    set
                    {
                        defaultsIni.Parameters.SetParamValue("Font", "Grid.Name", value);
                    }
                }

                /// <summary>Schriftgröße für grafische Übersichten.</summary>
                /// <remarks>
                /// required
                /// 
                /// Schriftgröße für grafische Übersichten.
                /// 
                /// </remarks> 
                public Int32 Size
                {
                    get
                    {
                        return (Int32)defaultsIni.Parameters.GetParameter("Font", "Grid.Size").ParamValue;
                    }
                    set
                    {
                        defaultsIni.Parameters.SetParamValue("Font", "Grid.Size", value);
                    }
                }

                /// <summary>Schriftstil für grafische Übersichten.</summary>
                /// <remarks>
                /// required
                /// 
                /// Schriftstil für grafische Übersichten.
                /// 
                /// </remarks> 
                public String Style
                {
                    get
                    {
                        return (String)defaultsIni.Parameters.GetParameter("Font", "Grid.Style").ParamValue;
                    }
                    set
                    {
                        defaultsIni.Parameters.SetParamValue("Font", "Grid.Style", value);
                    }
                }
            }
        }

        /// <summary>
        /// Defines access to the parameters in the Lock section.
        /// </summary>
        public class LockSection
        {
            private DefaultsIni defaultsIni;

            /// <summary>
            /// Creates a new access object for parameters in the Lock section.
            /// </summary>
            /// <param name="DefaultsIni">
            /// A client object defining the underlying control file.
            /// Use the DefaultIni.Lock property for the default control file.
            /// </param>
            public LockSection(DefaultsIni defaultsIni)
            {
                this.defaultsIni = defaultsIni;
            }

            /// <summary>Zeit in Sekunden nach der ein Lock freigegeben wird.</summary>
            /// <remarks>
            /// required
            /// 
            /// Zeit in Sekunden nach der ein Lock freigegeben wird.
            /// 
            /// </remarks> 
            public String TimeOut
            {
                get
                {
                    return (String)defaultsIni.Parameters.GetParameter("Lock", "TimeOut").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("Lock", "TimeOut", value);
                }
            }
        }

        /// <summary>
        /// Defines access to the parameters in the OCR section.
        /// </summary>
        public class OCRSection
        {
            private DefaultsIni defaultsIni;

            /// <summary>
            /// Creates a new access object for parameters in the OCR section.
            /// </summary>
            /// <param name="DefaultsIni">
            /// A client object defining the underlying control file.
            /// Use the DefaultIni.OCR property for the default control file.
            /// </param>
            public OCRSection(DefaultsIni defaultsIni)
            {
                this.defaultsIni = defaultsIni;
            }

            /// <summary>Grenzwert für rote Probefälle.</summary>
            /// <remarks>
            /// required
            /// 
            /// Grenzwert für rote Probefälle.
            /// 
            /// </remarks> 
            public Int32 ConfidenceRejected
            {
                get
                {
                    return (Int32)defaultsIni.Parameters.GetParameter("OCR", "ConfidenceRejected").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("OCR", "ConfidenceRejected", value);
                }
            }

            /// <summary>Grenzwert für orange Probefälle.</summary>
            /// <remarks>
            /// required
            /// 
            /// Grenzwert für orange Probefälle.
            /// 
            /// </remarks> 
            public Int32 ConfidenceSuspected
            {
                get
                {
                    return (Int32)defaultsIni.Parameters.GetParameter("OCR", "ConfidenceSuspected").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("OCR", "ConfidenceSuspected", value);
                }
            }

            /// <summary>Handgeschriebenen Text erkennen.</summary>
            /// <remarks>
            /// required
            /// 
            /// Handgeschriebenen Text erkennen.
            /// 
            /// </remarks> 
            public List<String> Hand
            {
                get
                {
                    return (List<String>)defaultsIni.Parameters.GetParameter("OCR", "Hand").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("OCR", "Hand", value);
                }
            }

            /// <summary>Zeichen für Verwerfung.</summary>
            /// <remarks>
            /// required
            /// 
            /// Zeichen für Verwerfung.
            /// 
            /// </remarks> 
            public String RejectChar
            {
                get
                {
                    return (String)defaultsIni.Parameters.GetParameter("OCR", "RejectChar").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("OCR", "RejectChar", value);
                }
            }

            /// <summary>TTF-Erkennung</summary>
            /// <remarks>
            /// required
            /// 
            /// TTF-Erkennung
            /// 
            /// </remarks> 
            public List<String> TTF
            {
                get
                {
                    return (List<String>)defaultsIni.Parameters.GetParameter("OCR", "TTF").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("OCR", "TTF", value);
                }
            }

            /// <summary>Maximaler Drehwinkel in Gon (400 Gon entspricht 360 Grad).</summary>
            /// <remarks>
            /// required
            /// 
            /// Maximaler Drehwinkel in Gon (400 Gon entspricht 360 Grad).
            /// 
            /// </remarks> 
            public Int32 MaxAngle
            {
                get
                {
                    return (Int32)defaultsIni.Parameters.GetParameter("OCR", "MaxAngle").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("OCR", "MaxAngle", value);
                }
            }

            /// <summary>Wert, ab dem ein schwarzer 'Klecks' als Zeichen erkannt wird.</summary>
            /// <remarks>
            /// required
            /// 
            /// Wert, ab dem ein schwarzer 'Klecks' als Zeichen erkannt wird.
            /// 
            /// </remarks> 
            public Int32 CharThreshold
            {
                get
                {
                    return (Int32)defaultsIni.Parameters.GetParameter("OCR", "CharThreshold").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("OCR", "CharThreshold", value);
                }
            }

            /// <summary>Max Abstand bei doppelt gedruckten Zeilen &lt;--&gt; der nächsten Zeile.</summary>
            /// <remarks>
            /// required
            /// 
            /// Max Abstand bei doppelt gedruckten Zeilen &lt;--&gt; der nächsten Zeile.
            /// 
            /// </remarks> 
            public Int32 MinDoubleLine
            {
                get
                {
                    return (Int32)defaultsIni.Parameters.GetParameter("OCR", "MinDoubleLine").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("OCR", "MinDoubleLine", value);
                }
            }

            /// <summary>Max Höhe des Textbereichs.</summary>
            /// <remarks>
            /// required
            /// 
            /// Max Höhe des Textbereichs.
            /// 
            /// </remarks> 
            public Int32 MinTextLineHeight
            {
                get
                {
                    return (Int32)defaultsIni.Parameters.GetParameter("OCR", "MinTextLineHeight").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("OCR", "MinTextLineHeight", value);
                }
            }

            /// <summary>Mindesthöhe einer Zeile.</summary>
            /// <remarks>
            /// required
            /// 
            /// Mindesthöhe einer Zeile.
            /// 
            /// </remarks> 
            public Int32 MinLineHeight
            {
                get
                {
                    return (Int32)defaultsIni.Parameters.GetParameter("OCR", "MinLineHeight").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("OCR", "MinLineHeight", value);
                }
            }

            /// <summary>Min Breite für Wortabstand.</summary>
            /// <remarks>
            /// required
            /// 
            /// Min Breite für Wortabstand.
            /// 
            /// </remarks> 
            public Int32 MinSpaceWidth
            {
                get
                {
                    return (Int32)defaultsIni.Parameters.GetParameter("OCR", "MinSpaceWidth").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("OCR", "MinSpaceWidth", value);
                }
            }
        }

        /// <summary>
        /// Defines access to the parameters in the System section.
        /// </summary>
        public class SystemSection
        {
            private DefaultsIni defaultsIni;

            /// <summary>
            /// Creates a new access object for parameters in the System section.
            /// </summary>
            /// <param name="DefaultsIni">
            /// A client object defining the underlying control file.
            /// Use the DefaultIni.System property for the default control file.
            /// </param>
            public SystemSection(DefaultsIni defaultsIni)
            {
                this.defaultsIni = defaultsIni;
            }

            /// <summary>Yes - It is possible to add a TIFF-image to an already existing result file.</summary>
            /// <remarks>
            /// required
            /// 
            /// Yes - It is possible to add a TIFF-image to an already existing result file.
            /// 
            /// </remarks> 
            public Boolean AppendForms
            {
                get
                {
                    return (Boolean)defaultsIni.Parameters.GetParameter("System", "AppendForms").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("System", "AppendForms", value);
                }
            }

            /// <summary>Farbig einscannen.</summary>
            /// <remarks>
            /// required
            /// 
            /// Farbig einscannen.
            /// 
            /// </remarks> 
            public Boolean ColorMode
            {
                get
                {
                    return (Boolean)defaultsIni.Parameters.GetParameter("System", "ColorMode").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("System", "ColorMode", value);
                }
            }

            /// <summary>Which value should be used for the farbigen TIFF-Image compression.</summary>
            /// <remarks>
            /// required
            /// 
            /// Which value should be used for the farbigen TIFF-Image compression.
            /// 
            /// </remarks> 
            public Int32 ColorTiffCompressionType
            {
                get
                {
                    return (Int32)defaultsIni.Parameters.GetParameter("System", "ColorTiffCompressionType").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("System", "ColorTiffCompressionType", value);
                }
            }

            /// <summary>JPEG Komprimierung für farbige Images.</summary>
            /// <remarks>
            /// required
            /// 
            /// JPEG Komprimierung für farbige Images. Wertebereich: 25-100. Gilt nur für farbigen Verfahren.
            /// 
            /// </remarks> 
            public Int32 JPEGCompression
            {
                get
                {
                    Int32 jpegCompression = (Int32)defaultsIni.Parameters.GetParameter("System", "JPEGCompression").ParamValue;
                    if (jpegCompression > 100)
                        jpegCompression = 100;
                    if (jpegCompression < 25)
                        jpegCompression = 25;
                    return jpegCompression;
                }
                set
                {
                    Int32 workValue = value;
                    if (workValue > 100)
                        workValue = 100;
                    if (workValue < 25)
                        workValue = 25;
                    defaultsIni.Parameters.SetParamValue("System", "JPEGCompression", workValue);
                }
            }

            /// <summary>List of bold symbols for scantool result.</summary>
            /// <remarks>
            /// required
            /// 
            /// List of bold symbols for scantool result.
            /// 
            /// </remarks> 
            public String MultipleSignOccurrence
            {
                get
                {
                    return (String)defaultsIni.Parameters.GetParameter("System", "MultipleSignOccurrence").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("System", "MultipleSignOccurrence", value);
                }
            }

            /// <summary>SeparatorResult.</summary>
            /// <remarks>
            /// required
            /// 
            /// SeparatorResult.
            /// 
            /// </remarks> 
            public String SeparatorResult
            {
                get
                {
                    return (String)defaultsIni.Parameters.GetParameter("System", "SeparatorResult").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("System", "SeparatorResult", value);
                }
            }

            /// <summary>Symbol in resultfile for marking result as "OK".</summary>
            /// <remarks>
            /// required
            /// 
            /// Symbol in resultfile for marking result as "OK".
            /// 
            /// </remarks> 
            public String ResultSign
            {
                get
                {
                    return (String)defaultsIni.Parameters.GetParameter("System", "ResultSign").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("System", "ResultSign", value);
                }
            }

            /// <summary>Which value should be used for the binary TIFF-Image compression.</summary>
            /// <remarks>
            /// required
            /// 
            /// Which value should be used for the binary TIFF-Image compression.
            /// 
            /// </remarks> 
            public Int32 TiffCompressionType
            {
                get
                {
                    return (Int32)defaultsIni.Parameters.GetParameter("System", "TiffCompressionType").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("System", "TiffCompressionType", value);
                }
            }

            /// <summary>Yes - ED works with TIFF images with JPEG compression.</summary>
            /// <remarks>
            /// required
            /// 
            /// Yes - ED works with TIFF images with JPEG compression.
            /// 
            /// </remarks> 
            public Boolean TiffJpegEnable
            {
                get
                {
                    return (Boolean)defaultsIni.Parameters.GetParameter("System", "EnableTiff6").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("System", "EnableTiff6", value);
                }
            }
        }

        /// <summary>
        /// Defines access to the parameters in the WebService section.
        /// </summary>
        public class WebServiceSection
        {
            private DefaultsIni defaultsIni;

            /// <summary>
            /// Creates a new access object for parameters in the WebService section.
            /// </summary>
            /// <param name="DefaultsIni">
            /// A client object defining the underlying control file.
            /// Use the DefaultIni.WebService property for the default control file.
            /// </param>
            public WebServiceSection(DefaultsIni defaultsIni)
            {
                this.defaultsIni = defaultsIni;
            }

            /// <summary>
            /// Liesert eine Beschreibung eines einzelnen Web Services.
            /// </summary>
            /// <param name="id">ID des gesuchten Web Services.</param>
            public WebServiceDescription GetWebServiceDescription(int id)
            {
                return this[id];
            }

            /// <summary>
            /// Liesert eine Beschreibung eines einzelnen Web Services.
            /// </summary>
            /// <param name="id">ID des gesuchten Web Services.</param>
            public WebServiceDescription this[int id]
            {
                get
                {
                    return (new WebServiceDescription(defaultsIni, id));
                }
            }

            /// <summary>
            /// Beschreibung eines einzelnen Web Service.
            /// </summary>
            public class WebServiceDescription
            {
                private int id = 0;
                private DefaultsIni defaultsIni;

                /// <summary>
                /// Konstructor.
                /// </summary>
                /// <param name="defaultsIni">Die Parameterliste, aus der die Web Service Daten entnommen werden sollen.</param>
                /// <param name="id">Die Id der zu Web Services.</param>
                public WebServiceDescription(DefaultsIni defaultsIni, int id)
                {
                    this.defaultsIni = defaultsIni;
                    this.id = id;
                }

                /// <summary>
                /// Liefert einen Key des Web Services.
                /// </summary>
                /// <param name="paramName">Name, auf den gesuchten Parameter.</param>
                /// <param name="webServiceId">ID des Web Services.</param>
                private string getWebServiceParamName(string paramName, int webServiceId)
                {
                    return string.Format(paramName, webServiceId);
                }

                /// <summary>
                /// Liefert den den Wert eines Keys des Web Services oder einen angegebenen Defaultwert.
                /// </summary>
                /// <param name="paramName">Der gewünschte Paramatername.</param>
                /// <param name="webServiceId">Die gewünschte Web Services Id.</param>
                /// <param name="defaultValue">Der Default-Wert des gewünschen Parameter.</param>
                public object getWebServiceParam(string paramName, int webServiceId, object defaultValue)
                {
                    ParamDef paramDef = this.defaultsIni.Parameters.GetParameter("WebService", getWebServiceParamName(paramName, webServiceId));
                    if (paramDef == null)
                        return defaultValue;
                    return paramDef.ParamValue;
                }

                /// <summary>
                /// Das Passwort des Web Services.
                /// </summary>
                public string Password
                {
                    get
                    {
                        return (string)this.getWebServiceParam("{0}.Password", this.id, string.Empty);
                    }
                }

                /// <summary>
                /// Das zu verwendende Protokol für Web Services SOAP oder REST.
                /// </summary>
                public string Protocol
                {
                    get
                    {
                        return (string)this.getWebServiceParam("{0}.Protocol", this.id, "SOAP");
                    }
                }

                /// <summary>
                /// Die zu verwendende Proxy-Adresse.
                /// </summary>
                public string Proxy
                {
                    get
                    {
                        return (string)this.getWebServiceParam("{0}.Proxy", this.id, string.Empty);
                    }
                }

                /// <summary>
                /// Die zu verwendende REST-Methode eines Web Services.
                /// </summary>
                public string RestMethod
                {
                    get
                    {
                        return (string)this.getWebServiceParam("{0}.RestMethod", this.id, "POST");
                    }
                }

                /// <summary>
                /// Die zu verwendende SOAP-Aktion eines Web Services.
                /// </summary>
                public string SoapAction
                {
                    get
                    {
                        return (string)this.getWebServiceParam("{0}.SoapAction", this.id, string.Empty);
                    }
                }

                /// <summary>
                /// Die zu verwendende URL des Web Services.
                /// </summary>
                public string URL
                {
                    get
                    {
                        return (string)this.getWebServiceParam("{0}.URL", this.id, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Defines access to the parameters in the Request section/
        /// </summary>
        public class RequestSection
        {
            private DefaultsIni defaultsIni;

            /// <summary>
            /// Creates a new access object for parameters in the Request section.
            /// </summary>
            /// <param name="DefaultsIni">
            /// A client object defining the underlying control file.
            /// Use the DefaultIni.Request property for the default control file.
            /// </param>
            public RequestSection(DefaultsIni DefaultsIni)
            {
                defaultsIni = DefaultsIni;
            }

            /// <summary>Gibt an, ob die Prüfung auf doppelte Anforderungen aktiv ist.</summary>
            /// <remarks>
            /// optional
            /// 
            /// Gibt an, ob die Prüfung auf doppelte Anforderungen aktiv ist.
            /// 
            /// </remarks> 
            public Boolean CheckDuplicateEnabled
            {
                get
                {
                    return (Boolean)defaultsIni.Parameters.GetParameter("Request", "CheckDuplicate.Enable").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("Request", "CheckDuplicate.Enable", value);
                }
            }

            /// <summary>Zeitraum (in Tagen) für die Prüfung auf doppelte Anforderungen.</summary>
            /// <remarks>
            /// optional
            /// 
            /// Zeitraum (in Tagen) für die Prüfung auf doppelte Anforderungen.
            /// 
            /// </remarks> 
            public Int32 CheckDuplicateDayRange
            {
                get
                {
                    return (Int32)defaultsIni.Parameters.GetParameter("Request", "CheckDuplicate.DayRange").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("Request", "CheckDuplicate.DayRange", value);
                }
            }
        }

        /// <summary>
        /// Defines access to the parameters in the History section.
        /// </summary>
        public class HistorySection
        {
            private DefaultsIni defaultsIni;

            /// <summary>
            /// Creates a new access object for parameters in the History section.
            /// </summary>
            /// <param name="DefaultsIni">
            /// A client object defining the underlying control file.
            /// Use the DefaultIni.History property for the default control file.
            /// </param>
            public HistorySection(DefaultsIni DefaultsIni)
            {
                defaultsIni = DefaultsIni;
            }

            /// <summary>Zeigt an, ob das gleichnamige Feature aktiv ist.</summary>
            /// <remarks>
            /// optional
            /// 
            /// Zeigt an, ob das gleichnamige Feature aktiv ist.
            /// 
            /// </remarks> 
            public Boolean Enabled
            {
                get
                {
                    return (Boolean)defaultsIni.Parameters.GetParameter("History", "History.Enabled").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("History", "History.Enabled", value);
                }
            }

            /// <summary>Zeittraum (in Tagen) für den gleichnamigen Feature.</summary>
            /// <remarks>
            /// optional
            /// 
            /// Zeittraum (in Tagen) für den gleichnamigen Feature.
            /// 
            /// </remarks> 
            public int DayRange
            {
                get
                {
                    return (int)defaultsIni.Parameters.GetParameter("History", "History.DayRange").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("History", "History.DayRange", value);
                }
            }
        }

        /// <summary>
        /// Defines access to the parameters in the FieldFormat section.
        /// </summary>
        public class FieldFormatsSection
        {
            private DefaultsIni defaultsIni;

            /// <summary>
            /// Creates a new access object for parameters in the FieldFormat section.
            /// </summary>
            /// <param name="defaultsIni">
            /// A client object defining the underlying control file.
            /// Use the DefaultIni.FieldFormat property for the default control file.
            /// </param>
            public FieldFormatsSection(DefaultsIni defaultsIni)
            {
                this.defaultsIni = defaultsIni;
            }

            /// <summary>Date formats listed as available.</summary>
            /// <remarks>
            /// optional
            /// 
            /// Date formats as {dd.mm.yy;dd.mm.yyyy;yy/yy;yyyy/yy}.
            /// 
            /// </remarks> 
            public List<String> DateFormats
            {
                get
                {
                    return (List<String>)defaultsIni.Parameters.GetParameter("FieldFormats", "DateFormats").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("FieldFormats", "DateFormats", value);
                }
            }

            /// <summary>Date.</summary>
            /// <remarks>
            /// required
            /// 
            /// Date.
            /// 
            /// </remarks> 
            public List<String> TagsDate
            {
                get
                {
                    return (List<String>)defaultsIni.Parameters.GetParameter("FieldFormats", "Date").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("FieldFormats", "Date", value);
                }
            }

            /// <summary>Future Date.</summary>
            /// <remarks>
            /// optional
            /// 
            /// Future Date.
            /// 
            /// </remarks> 
            public List<String> FutureDate
            {
                get
                {
                    return (List<String>)defaultsIni.Parameters.GetParameter("FieldFormats", "FutureDate").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("FieldFormats", "FutureDate", value);
                }
            }

            /// <summary>Validity date.</summary>
            /// <remarks>
            /// optional
            /// 
            /// Validity date.
            /// 
            /// </remarks> 
            public List<String> ValidityDate
            {
                get
                {
                    return (List<String>)defaultsIni.Parameters.GetParameter("FieldFormats", "ValidityDate").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("FieldFormats", "ValidityDate", value);
                }
            }

            /// <summary>KBV date.</summary>
            /// <remarks>
            /// optional
            /// 
            /// KBV date.
            /// 
            /// </remarks> 
            public List<String> KBVDate
            {
                get
                {
                    return (List<String>)defaultsIni.Parameters.GetParameter("FieldFormats", "KBVDate").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("FieldFormats", "KBVDate", value);
                }
            }

            /// <summary>Time formats listed as available.</summary>
            /// <remarks>
            /// optional
            /// 
            /// Time formats as {hh:mm:ss;hh:mm}.
            /// 
            /// </remarks> 
            public List<String> TimeFormats
            {
                get
                {
                    return (List<String>)defaultsIni.Parameters.GetParameter("FieldFormats", "TimeFormats").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("FieldFormats", "TimeFormats", value);
                }
            }

            /// <summary>Time.</summary>
            /// <remarks>
            /// required
            /// 
            /// Time.
            /// 
            /// </remarks> 
            public List<String> TagsTime
            {
                get
                {
                    return (List<String>)defaultsIni.Parameters.GetParameter("FieldFormats", "Time").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("FieldFormats", "Time", value);
                }
            }

            /// <summary>The format used in date field exports.</summary>
            /// <remarks>
            /// optional
            /// 
            /// Must be given in accordance to <see cref="System.DateTime.ToString(String format)"/>
            /// 
            /// </remarks> 
            public String DateExportFormat
            {
                get
                {
                    return (String)defaultsIni.Parameters.GetParameter("FieldFormats", "DateExportFormat").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("FieldFormats", "DateExportFormat", value);
                }
            }

            /// <summary>The format used in time field exports.</summary>
            /// <remarks>
            /// optional
            /// 
            /// Must be given in accordance to <see cref="System.DateTime.ToString(String format)"/>
            /// 
            /// </remarks> 
            public String TimeExportFormat
            {
                get
                {
                    return (String)defaultsIni.Parameters.GetParameter("FieldFormats", "TimeExportFormat").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("FieldFormats", "TimeExportFormat", value);
                }
            }
        }

        /// <summary>
        /// Defines access to the parameters in the FieldExtraction section.
        /// </summary>
        public class FieldExtractionSection
        {
            private DefaultsIni defaultsIni;

            /// <summary>
            /// Creates a new access object for parameters in the FieldExtraction section.
            /// </summary>
            /// <param name="defaultsIni">
            /// A client object defining the underlying control file.
            /// Use the DefaultIni.FieldExtraction property for the default control file.
            /// </param>
            public FieldExtractionSection(DefaultsIni defaultsIni)
            {
                this.defaultsIni = defaultsIni;
            }

            /// <summary>The number of field extraction files defined.</summary>
            /// <remarks>
            /// required
            /// 
            /// The number of field extraction files defined.
            /// 
            /// </remarks> 
            public int FieldExtractionCount
            {
                get
                {
                    return (int)defaultsIni.Parameters.GetParameter("FieldExtraction", "Count").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("FieldExtraction", "Count", value);
                }
            }

            /// <summary>
            /// Delivers a description for a single field extraction file indicated by id.
            /// </summary>
            /// <param name="id">ID of referenced field extraction file.</param>
            public FieldExtractionDescription GetFieldExtractionDescription(int id)
            {
                return this[id];
            }

            /// <summary>
            /// Delivers a description of a single field extraction field.
            /// </summary>
            /// <param name="id">ID of the indicated field extraction field.</param>
            public FieldExtractionDescription this[int id]
            {
                get
                {
                    FieldExtractionDescription fieldExtraction = new FieldExtractionDescription(defaultsIni, id);
                    if (!fieldExtraction.Defined)
                        return null;
                    return fieldExtraction;
                }
            }

            /// <summary>
            /// Beschreibung einer einzelnen Feldextraktion.
            /// </summary>
            public class FieldExtractionDescription
            {
                private int id = 0;
                private DefaultsIni defaultsIni;

                /// <summary>
                /// Konstructor.
                /// </summary>
                /// <param name="defaultsIni">Die Parameterliste, aus der die Daten der Feldextraktion entnommen werden sollen.</param>
                /// <param name="id">Die Id der Feldextraktion.</param>
                public FieldExtractionDescription(DefaultsIni defaultsIni, int id)
                {
                    this.defaultsIni = defaultsIni;
                    this.id = id;
                }

                /// <summary>
                /// Liefert den Namen eines Parameters einer einzelnen Feldextraktion.
                /// </summary>
                /// <param name="paramName">Name, auf den gesetzt werden soll.</param>
                /// <param name="Id">ID der Feldextraktion.</param>
                private string getFieldExtractionParamName(string paramName, int Id)
                {
                    return string.Format(paramName, Id);
                }

                /// <summary>
                /// Liefert den den Wert eines Parameters der Feldextraktion oder den Default-Wert.
                /// </summary>
                /// <param name="paramName">Der gesuchte Parametername.</param>
                /// <param name="FieldExtractionId">Die Id der Feldextraktion.</param>
                /// <param name="defaultValue">Der Defaultwert.</param>
                /// <returns>Genau dann der Wert des Parametername oder des DefaultWert.</returns>
                public object getFieldExtractionParam(string paramName, int FieldExtractionId, object defaultValue)
                {
                    ParamDef paramDef = this.defaultsIni.Parameters.GetParameter("FieldExtraction", getFieldExtractionParamName(paramName, FieldExtractionId));
                    if (paramDef == null)
                        return defaultValue;
                    return paramDef.ParamValue;
                }

                /// <summary>
                /// Gibt an, ob die Feldextraktion mit diesem Id definiert ist.
                /// </summary>
                public bool Defined
                {
                    get
                    {
                        return Field != String.Empty;
                    }
                }

                /// <summary>
                /// Field for extraction.
                /// </summary>
                public string Field
                {
                    get
                    {
                        return (string)this.getFieldExtractionParam("{0}.Field", this.id, String.Empty);
                    }
                }

                /// <summary>
                /// Extraction Fields to export extracted field data to.
                /// </summary>
                public List<string> ExtractFrom
                {
                    get
                    {
                        return (List<string>)this.getFieldExtractionParam("{0}.ExtractFrom", this.id, new List<string>());
                    }
                }

                /// <summary>
                /// FileName with reference data for extraction.
                /// </summary>
                public string ReferenceFile
                {
                    get
                    {
                        return (string)this.getFieldExtractionParam("{0}.ReferenceFile", this.id, String.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Defines access to the parameters in the Export section.
        /// </summary>
        public class ExportSection
        {
            private DefaultsIni defaultsIni;

            /// <summary>
            /// Creates a new access object for parameters in the Export section.
            /// </summary>
            /// <param name="defaultsIni">
            /// A client object defining the underlying control file.
            /// Use the DefaultIni.Export property for the default control file.
            /// </param>
            public ExportSection(DefaultsIni defaultsIni)
            {
                this.defaultsIni = defaultsIni;
            }

            /// <summary>Default LDT Version.</summary>
            /// <remarks>
            /// optional
            /// 
            /// Default LDT Version.
            /// 
            /// </remarks> 
            public String LDT3Version
            {
                get
                {
                    return (String)defaultsIni.Parameters.GetParameter("Export", "LDT3Version").ParamValue;
                }
                set
                {
                    defaultsIni.Parameters.SetParamValue("Export", "LDT3Version", value);
                }
            }
        }
    }
}
