/*
 * Holds a SystemDescription and a CRC string, both exposed through plain get/set properties, in a
 * class marked for runtime serialization. Its Database and DirectoryDescription fields carry
 * [NonSerialized], so formatter-based serialization writes only root and crc.
 */
namespace Pelretro.ScanTools
{
	using Config;
	using DBConnect;
	using Pelretro.Messaging;
	using System;
	using System.Drawing.Imaging;
	using System.Runtime.Serialization.Formatters;
	using System.Windows;
	using System.Windows.Forms;

	[Serializable]
	public partial class SystemXml : ISerializeXml<object>
    {
		/// <summary>
		/// [NonSerialized] keeps the database handles out of formatter serialization, so after
		/// deserialization they are null until something assigns them again.
		/// </summary>
		[NonSerialized]
		Database ScanToolsDb91;

        [NonSerialized]
        Database BaseDb91;

		/// <summary>
		/// Each DirectoryDescription field below is excluded the same way, so none of them survives
		/// a serialize and deserialize round trip; each comes back null.
		/// </summary>
		[NonSerialized]
		DirectoryDescription FormsDirectory;
		[NonSerialized]
		DirectoryDescription RulesDirectory;
		[NonSerialized]
		DirectoryDescription Rules9Directory;
		[NonSerialized]
		DirectoryDescription KVTGDirectory;
		[NonSerialized]
		DirectoryDescription TemplatesDirectory;
		[NonSerialized]
		DirectoryDescription DescriptionsDirectory;
		[NonSerialized]
		DirectoryDescription ScanDirectory;
		[NonSerialized]
		DirectoryDescription Scan9Directory;
		[NonSerialized]
		DirectoryDescription ServerDirectory;
		[NonSerialized]
		DirectoryDescription Server9Directory;
		[NonSerialized]
		DirectoryDescription VerifyDirectory;
		[NonSerialized]
		DirectoryDescription Verify9Directory;
		[NonSerialized]
		DirectoryDescription InterpreterDirectory;
		[NonSerialized]
		DirectoryDescription Interpreter9Directory;
		[NonSerialized]
		DirectoryDescription Wizard9Directory;
		[NonSerialized]
		DirectoryDescription AdminTool9Directory;
		[NonSerialized]
		DirectoryDescription Tester9Directory;
		[NonSerialized]
		DirectoryDescription OrderEntryServiceDirectory;
		[NonSerialized]
		DirectoryDescription ExportServiceDirectory;
		[NonSerialized]
		DirectoryDescription OrderManagerServiceDirectory;
		[NonSerialized]
		DirectoryDescription OrderTreatmentServiceDirectory;
		[NonSerialized]
		DirectoryDescription ImportServiceDirectory;
		[NonSerialized]
		DirectoryDescription HouseKeeperServiceDirectory;
		[NonSerialized]
		DirectoryDescription DataCenterAssemblerDirectory;
		[NonSerialized]
		DirectoryDescription ApplicationStarterService9Directory;
		[NonSerialized]
		DirectoryDescription ApplicationRemoteControl9Directory;
		[NonSerialized]
		DirectoryDescription ArchiMedisImportService9Directory;
		[NonSerialized]
		DirectoryDescription StackMonitor9Directory;
		[NonSerialized]
		DirectoryDescription SampleRegisterDirectory;

		/// <summary>
		/// root and crc are the only fields without [NonSerialized], so they are the whole state a
		/// formatter persists.
		/// </summary>
		SystemDescription root;

		public SystemDescription Root
		{
			get{ return root; }
			set{ root = value; }
		}

		string crc;

		/// <summary>
		/// The setter stores any string, null included, without checking it against root.
		/// </summary>
		public string CRC
		{
			get{ return crc; }
			set{ crc = value; }
		}
	}
}
