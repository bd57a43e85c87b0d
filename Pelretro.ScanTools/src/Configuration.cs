/*
 * Defines plain data holders that describe an installation. A SystemDescription root carries one
 * DatabaseDescription and a list of DirectoryDescriptions, and each directory nests its own files
 * and sub-folders through DirectoryContent. Each Database lists its modules, tables, UDFs,
 * generators, triggers and procedures. The only logic beyond field defaults is the SystemFolder
 * lookup, which searches the directory list by name. List getters return the live list, so callers
 * add items in place, and the setters replace the whole list. Every class has a public
 * parameterless constructor, and all but Module carry [Serializable].
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Pelretro.Messaging;
using Pelretro;


namespace Pelretro.ScanTools
{
    /// <summary>
    /// Tags an item with a module type and a major/minor version pair; both Database and
    /// DirectoryDescription keep a list of these.
    /// </summary>
    public class Module
    {
        private Messaging.MessagingTypes.ModulTypes moduleType;

        /// <summary>
        /// Both version parts start at -1, so a reader sees -1 for any part that was never
        /// assigned.
        /// </summary>
        private int majorVersion = -1;
        private int minorversion = -1;

        public Messaging.MessagingTypes.ModulTypes ModuleType
        {
            get
            {
                return moduleType;
            }
            set
            {
                moduleType = value;
            }
        }

        public int MajorVersion
        {
            get
            {
                return majorVersion;
            }
            set
            {
                majorVersion = value;
            }
        }

        public int MinorVersion
        {
            get
            {
                return minorversion;
            }
            set
            {
                minorversion = value;
            }
        }
    }

    /// <summary>
    /// Describes one file: its remote and local names, its kind, its content type and its path.
    /// </summary>
    [Serializable]
    public class FileDescription
    {

        private string remoteFilename;
        private string localFileName;
        /// <summary>
        /// A new description defaults to SystemFile and an empty path. Both file names start null,
        /// and the content type starts at the enum's zero value.
        /// </summary>
        private Resources.ConfigFileType fileType = Resources.ConfigFileType.SystemFile;
        private Resources.ConfigFileContentType fileContentType;
        private string filePath = "";

        public FileDescription()
        {

        }

        /// <summary>
        /// Copy constructor that copies all five properties through their setters, so the source
        /// must not be null. Every copied value is a string or an enum, so the copy shares nothing
        /// mutable with the source.
        /// </summary>
        public FileDescription(FileDescription fileDescription)
            : this()
        {
            this.FileContentType = fileDescription.FileContentType;
            this.FilePath = fileDescription.FilePath;
            this.FileType = fileDescription.FileType;
            this.LocalFileName = fileDescription.LocalFileName;
            this.RemoteFilename = fileDescription.RemoteFilename;
        }

        public string RemoteFilename
        {
            get
            {
                return remoteFilename;
            }
            set
            {
                remoteFilename = value;
            }
        }

        public string LocalFileName
        {
            get
            {
                return localFileName;
            }
            set
            {
                localFileName = value;
            }
        }

        public Resources.ConfigFileType FileType
        {
            get
            {
                return fileType;
            }
            set
            {
                fileType = value;
            }
        }

        public Resources.ConfigFileContentType FileContentType
        {
            get
            {
                return fileContentType;
            }
            set
            {
                fileContentType = value;
            }
        }

        public string FilePath
        {
            get
            {
                return filePath;
            }
            set
            {
                filePath = value;
            }
        }

    }

    /// <summary>
    /// Holds what one directory contains, its files and its nested sub-directory descriptions, and
    /// so forms the recursive part of the tree under each DirectoryDescription.
    /// </summary>
    [Serializable]
    public class DirectoryContent
    {
        // List of all files in the folder
        private List<FileDescription> files = new List<FileDescription>();

        // List of sub folders
        private List<DirectoryDescription> subFolders = new List<DirectoryDescription>();

        /// <summary>
        /// Public field that starts at true. Nothing in this class changes it when Files or
        /// SubFolders gain items, so it changes only when assigned directly.
        /// </summary>
        public bool IsEmpty = true;

        // indicates that the folder contains an ident-specific sub-folder
        private bool containsIdentSpecificSubfolder = false;

        public DirectoryContent()
        {

        }

        public List<FileDescription> Files
        {
            get
            {
                return files;
            }
            set
            {
                files = value;
            }
        }

        /// <summary>
        /// Each sub-folder is a full DirectoryDescription with its own DirectoryContent, so the
        /// tree can nest to any depth.
        /// </summary>
        public List<DirectoryDescription> SubFolders
        {
            get
            {
                return subFolders;
            }
            set
            {
                subFolders = value;
            }
        }

        public bool ContainsIdentSpecificSubfolder
        {
            get
            {
                return containsIdentSpecificSubfolder;
            }
            set
            {
                containsIdentSpecificSubfolder = value;
            }
        }
    }

    /// <summary>
    /// One directory node, holding its name, its kind, the modules it is associated with, its
    /// contents and a merge flag.
    /// </summary>
    [Serializable]
    public class DirectoryDescription
    {

        private string directoryName = string.Empty;
        private Resources.ConfigDirectoryType directoryType = Resources.ConfigDirectoryType.System;
        private List<Module> modules = new List<Module>();

        /// <summary>
        /// Each new DirectoryDescription gets its own empty DirectoryContent, so Files and
        /// SubFolders can be appended at once without a null check.
        /// </summary>
        private DirectoryContent directoryContent = new DirectoryContent();

        /// <summary>
        /// Defaults to true for every new description.
        /// </summary>
        private bool mergeContents = true;

        public DirectoryDescription()
        {

        }

        public string DirectoryName
        {
            get
            {
                return directoryName;
            }
            set
            {
                directoryName = value;
            }
        }

        public Resources.ConfigDirectoryType DirectoryType
        {
            get
            {
                return directoryType;
            }
            set
            {
                directoryType = value;
            }
        }

        public List<Module> Modules
        {
            get
            {
                return modules;
            }
            set
            {
                modules = value;
            }
        }

        public DirectoryContent DirectoryContent
        {
            get
            {
                return this.directoryContent;
            }
            set
            {
                this.directoryContent = value;
            }
        }

        public bool MergeContents
        {
            get
            {
                return mergeContents;
            }
            set
            {
                mergeContents = value;
            }
        }

    }

    /// <summary>
    /// Groups the databases found under one directory. Its DirectoryType defaults to Database,
    /// where DirectoryDescription defaults to System.
    /// </summary>
    [Serializable]
    public class DatabaseDescription
    {
        private string directoryName = string.Empty;
        private Resources.ConfigDirectoryType directoryType = Resources.ConfigDirectoryType.Database;

        /// <summary>
        /// Starts as an empty list; each Database added to it carries its own module and schema
        /// lists.
        /// </summary>
        private List<Database> databases = new List<Database>();

        public DatabaseDescription()
        {

        }

        public string DirectoryName
        {
            get
            {
                return directoryName;
            }
            set
            {
                directoryName = value;
            }
        }

        public Resources.ConfigDirectoryType DirectoryType
        {
            get
            {
                return directoryType;
            }
            set
            {
                directoryType = value;
            }
        }

        public List<Database> Databases
        {
            get
            {
                return databases;
            }
            set
            {
                databases = value;
            }
        }
    }

    /// <summary>
    /// Describes one trigger: whether it is active, its table and name, the action and position,
    /// and its source Code text. A new instance is inactive, has None for action and position, and
    /// has empty strings elsewhere.
    /// </summary>
    [Serializable]
    public class TriggerDescription
    {
        private bool active;

        private string table = string.Empty;
        private string name = string.Empty;
        private DatabaseAction action = DatabaseAction.None;
        private TrigggerPosition position = TrigggerPosition.None;
        private string code = string.Empty;

        public TriggerDescription()
        {

        }

        public bool Active
        {
            get { return active; }
            set { active = value; }
        }

        public string Table
        {
            get { return table; }
            set { table = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// The underlying values are explicit and not consecutive: None is -1, Insert 0, Update 2
        /// and Delete 4. Code that stores or compares the integer form depends on these numbers.
        /// </summary>
        public enum DatabaseAction
        {
            None = -1,
            Insert = 0,
            Update = 2,
            Delete = 4
        }

        public DatabaseAction Action
        {
            get { return action; }
            set { action = value; }
        }

        /// <summary>
        /// The values are set explicitly as None -1, Before 1 and After 2, the same way as in
        /// DatabaseAction.
        /// </summary>
        public enum TrigggerPosition
        {
            None = -1,
            Before = 1,
            After = 2
        }

        public TrigggerPosition Position
        {
            get { return position; }
            set { position = value; }
        }

        public string Code
        {
            get { return code; }
            set { code = value; }
        }

    }

    /// <summary>
    /// Describes one table's structure. Names is a list, so one description can cover several table
    /// names. The primary key is held as a single string, while unique indices, indices and foreign
    /// keys are lists.
    /// </summary>
    [Serializable]
    public class TableDescription
    {
        // Tabellennamen
        private List<string> names = new List<string>();
        private string copyname = string.Empty;

        // Felder und Kandidatenschlüssel
        private List<FieldDescription> fields = new List<FieldDescription>();
        /// <summary>
        /// Starts empty, so a table with no primary key set reads as an empty string rather than
        /// null.
        /// </summary>
        private string primarykey = string.Empty;
        private List<UniqueIndexDescription> uniqueIndices = new List<UniqueIndexDescription>();

        // Indexe
        private List<IndexDescription> indices = new List<IndexDescription>();

        // Fremdschlüssel
        private List<ForeignKeyDescription> foreignKeys = new List<ForeignKeyDescription>();

        public TableDescription()
        {

        }

        public List<string> Names
        {
            get { return names; }
            set { names = value; }
        }

        public string CopyName
        {
            get { return copyname; }
            set { copyname = value; }
        }

        public List<FieldDescription> Fields
        {
            get { return fields; }
            set { fields = value; }
        }

        public string PrimaryKey
        {
            get { return primarykey; }
            set { primarykey = value; }
        }

        public List<UniqueIndexDescription> UniqueIndices
        {
            get { return uniqueIndices; }
            set { uniqueIndices = value; }
        }

        public List<IndexDescription> Indices
        {
            get { return indices; }
            set { indices = value; }
        }

        public List<ForeignKeyDescription> ForeignKeys
        {
            get { return foreignKeys; }
            set { foreignKeys = value; }
        }

    }

    /// <summary>
    /// Describes one unique index by its name, its fields held as a single string, and a ComputedBy
    /// expression; all three start empty.
    /// </summary>
    [Serializable]
    public class UniqueIndexDescription
    {
        private string name = string.Empty;
        private string fields = string.Empty;
        private string computedby = string.Empty;

        public UniqueIndexDescription()
        {

        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Fields
        {
            get { return fields; }
            set { fields = value; }
        }

        public string ComputedBy
        {
            get { return computedby; }
            set { computedby = value; }
        }

    }

    /// <summary>
    /// Same shape as UniqueIndexDescription, kept as a separate type for ordinary indices, with the
    /// same empty-string defaults.
    /// </summary>
    [Serializable]
    public class IndexDescription
    {
        private string name = string.Empty;
        private string fields = string.Empty;
        private string computedby = string.Empty;

        public IndexDescription()
        {

        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Fields
        {
            get { return fields; }
            set { fields = value; }
        }

        public string ComputedBy
        {
            get { return computedby; }
            set { computedby = value; }
        }

    }

    /// <summary>
    /// Describes one database: its name, version and category, the modules it belongs to, and its
    /// schema objects in separate lists that all start empty.
    /// </summary>
    [Serializable]
    public class Database
    {
        // Name der Datenbank
        private string name = string.Empty;

        // Liste der zugehöriger Modulkennungen
        private List<Module> modules = new List<Module>();

        // Liste der Tabellen ohne 'Trigger' und 'StoredProcedures'
        private List<TableDescription> tables = new List<TableDescription>();

        // Liste der User-DBMS-Funktionen
        private List<UDFDescription> udfs = new List<UDFDescription>();

        // Liste der Generatoren
        private List<GeneratorDescription> generators = new List<GeneratorDescription>();

        // Liste der Trigger
        private List<TriggerDescription> trigger = new List<TriggerDescription>();

        // Liste der StoredProcedures
        private List<ProcedureDescription> procedures = new List<ProcedureDescription>();

        // Datenbankversion
        private Version version;

        // Datenbankkategorie
        private Pelretro.DBConnect.DLLResources.DatabaseType type;

        public Database()
        {

        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Unlike Name and the lists, Version has no initial value, so it is null until assigned.
        /// </summary>
        public Version Version
        {
            get { return version; }
            set { version = value; }
        }

        public Pelretro.DBConnect.DLLResources.DatabaseType Type
        {
            get { return type; }
            set { type = value; }
        }

        public List<Module> Modules
        {
            get { return modules; }
            set { modules = value; }
        }

        public List<TableDescription> Tables
        {
            get { return tables; }
            set { tables = value; }
        }

        public List<UDFDescription> UDFs
        {
            get { return udfs; }
            set { udfs = value; }
        }

        public List<GeneratorDescription> Generators
        {
            get { return generators; }
            set { generators = value; }
        }

        public List<TriggerDescription> Trigger
        {
            get { return trigger; }
            set { trigger = value; }
        }

        public List<ProcedureDescription> Procedures
        {
            get { return procedures; }
            set { procedures = value; }
        }

    }

    /// <summary>
    /// Root of the description tree, holding the base directory, its kind, the database description
    /// and the list of top-level directory descriptions.
    /// </summary>
    [Serializable]
    public class SystemDescription
    {
        /// <summary>
        /// The base directory defaults to a fixed path until assigned. directoryType has no
        /// initializer, so it starts at the enum's zero value.
        /// </summary>
        private string directoryName = "C:\\Pelretro";
        private Resources.ConfigDirectoryType directoryType;

        /// <summary>
        /// A fresh, empty DatabaseDescription is created with each SystemDescription, so this stays
        /// non-null unless a caller sets null.
        /// </summary>
        private DatabaseDescription databaseDescription = new DatabaseDescription();

        private List<DirectoryDescription> directoryDescription = new List<DirectoryDescription>();

        public SystemDescription()
        {

        }

        public string DirectoryName
        {
            get
            {
                return directoryName;
            }
            set
            {
                directoryName = value;
            }
        }

        public Resources.ConfigDirectoryType DirectoryType
        {
            get
            {
                return directoryType;
            }
            set
            {
                directoryType = value;
            }
        }

        public DatabaseDescription DatabaseDescription
        {
            get
            {
                return databaseDescription;
            }
            set
            {
                databaseDescription = value;
            }
        }

        public List<DirectoryDescription> DirectoryDescription
        {
            get
            {
                return directoryDescription;
            }
            set
            {
                directoryDescription = value;
            }
        }

        /// <summary>
        /// Read-only lookup recomputed on every access. List.Find returns the first entry whose
        /// name equals "system" ignoring case, so "System" and "SYSTEM" also match, and it returns
        /// null when nothing matches. A later duplicate is never returned. Every entry checked
        /// before the match needs a non-null DirectoryName, because Equals is called on it.
        /// </summary>
        public DirectoryDescription SystemFolder
        {


            get
            {
                DirectoryDescription foundItem = directoryDescription.Find(D => D.DirectoryName.Equals("system", StringComparison.OrdinalIgnoreCase));
                return foundItem;
            }
        }

    }

}
