using System;
using System.Reflection;
using Pelretro.Messaging;
using System.Runtime.Serialization;
using System.Net;


namespace Pelretro.Messaging
{
	/// <summary>
	/// Descriptor for connected client
	/// </summary>
	[DataContract]
	public class MessagingClientDescription
	{
		private MessagingTypes.ModulTypes eModuleType;
		private int iModuleID;
		private string szModuleIP;
		private int iThreadID;
		private string szModuleUser;
		private MessagingVersion strModuleVersion;

		private MessagingTypes.ModulTypes eMainModuleType;
		private string szMainModuleGUID;
		private string szMainModuleIdent;

		private int iProcessID;

		private DateTime dtConnectedAt;
		private MessagingVersion strServiceVersion;
		private IPSupport clIPSupport;
		/// <summary>
		/// Type of module
		/// </summary>
		[DataMember]
		public MessagingTypes.ModulTypes ModuleType{get{return eModuleType;} set{eModuleType = value;}}
		/// <summary>
		/// Module identifier
		/// </summary>
		[DataMember]
		public int ModuleID{get{return iModuleID;} set{iModuleID = value;}}
		/// <summary>
		/// Threadid of module
		/// </summary>
		[DataMember]
		public int ModuleThreadID{get{return iThreadID;}set{iThreadID = value;}}
		/// <summary>
		/// Module version of client
		/// </summary>
		[DataMember]
		public MessagingVersion ModuleVersion{get{return strModuleVersion;} set{strModuleVersion = value;}}
		/// <summary>
		/// Current user of module
		/// </summary>
		[DataMember]
		public string ModuleUser{get{return szModuleUser;} set{szModuleUser = value;}}

		[DataMember]
		public string ModuleIP { get { return szModuleIP; } set { szModuleIP = value; } }
		
		[DataMember]
		public MessagingTypes.ModulTypes MainModuleType { get { return eMainModuleType; } set { eMainModuleType = value; } }
		
		[DataMember]
		public string MainModuleGUID { get { return szMainModuleGUID; } set { szMainModuleGUID = value; } }
		 
		[DataMember]
		public string MainModuleIdent { get { return szMainModuleIdent; } set { szMainModuleIdent = value; } }
		
		[DataMember]
		public int ProcessID { get { return iProcessID; } set { iProcessID = value; } }
		/// <summary>
		/// DateTime of connecting client
		/// </summary>
		[DataMember]
		public DateTime ConnectedAt { get { return dtConnectedAt; } set { dtConnectedAt = value; } }
		/// <summary>
		/// Service version to check if client is compatible
		/// </summary>
		[DataMember]
		public MessagingVersion ServiceVersion { get { return strServiceVersion; } set { strServiceVersion = value; } }
		/// <summary>
		/// Checks for ip to get the right appropriate
		/// </summary>
		public IPSupport IPSupport { get { return clIPSupport; } }


		private MessagingVersion clComVersion = new MessagingVersion();
		/// <summary>
		/// Defauls ocnstructor to avoid use of dataserialistaion without params
		/// </summary>
		public MessagingClientDescription()
			: this(default(MessagingTypes.ComClientEx))
			{ 
		}
		
		/// <summary>
		/// Constructor 
		/// </summary>
		/// <param name="comClientStruct">Clienstsructer from connectclienttoserver</param>
		public MessagingClientDescription(MessagingTypes.ComClientEx comClientStruct)
		{

			clIPSupport = new IPSupport();
			eModuleType = comClientStruct.ModuleType;
			iModuleID = comClientStruct.ModuleID;
			//Check for ip address
			string strHostName = Dns.GetHostName();
			IPSupport.IPAndMask[] ips = clIPSupport.GetIPAndMask(strHostName, comClientStruct.IgnoreIPList);
			szModuleIP = "";
			if (ips.Length != 0)
				szModuleIP = ips[0].IP; 
				
			iThreadID = comClientStruct.ThreadID;
			dtConnectedAt = DateTime.MinValue;
			eMainModuleType = comClientStruct.MainModuleType;
			szMainModuleGUID = comClientStruct.MainModuleGUID;
			szMainModuleIdent = comClientStruct.MainModuleIdent;
			szModuleUser = comClientStruct.ModuleUser;
			strModuleVersion = new MessagingVersion(comClientStruct.ModuleVersion);
			iProcessID = comClientStruct.ProcessID;
		}
		/// <summary>
		/// Users for logging
		/// </summary>
		public string GetDescriptionString()
		{
			string strTmp = "";
			strTmp += "MainType: " + MainModuleType + "\n"; 
			strTmp += "Type: " + ModuleType + "\n"; 
			strTmp += "ID: " + ModuleID.ToString() + "\n"; 
			strTmp += "GUID: " + MainModuleGUID + "\n"; 
			strTmp += "Ident: " + MainModuleIdent + "\n"; 
			strTmp += "IP: " + ModuleIP + "\n"; 
			strTmp += "ProcessID: " + ProcessID + "\n"; 
			return strTmp;
		}

	}
}
