using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Pelretro.Messaging
{
	/// <summary>
	/// Class for getting network adapters
	/// To select with ip and maskes it belongs to
	/// </summary>
	public class IPSupport
	{
		/// <summary>
		/// IP Type enumeration IPv4 IPv6
		/// </summary>
		public enum EIPType
		{
			/// <summary>
			/// IP Version 4
			/// </summary>
			IPv4,
			/// <summary>
			/// IP Version 6
			/// </summary>
			IPv6
		}
		/// <summary>
		/// Super class for IP with IP type and maskj
		/// </summary>
		public class IPAndMask
		{
			/// <summary>
			/// IP Adress
			/// </summary>
			public string IP;
			/// <summary>
			/// IP Version 4 or IP Version 6
			/// </summary>
			public EIPType IPType;
			/// <summary>
			/// IP Masks (IP &amp; Mask == IP)
			/// </summary>
			public string Mask;

		}
		/// <summary>
		/// Groups IPs with a common mask
		/// </summary>
		private class AdaptersWithIPs
		{
			/// <summary>
			/// Adapter name
			/// </summary>
			public string AdapterName;
			/// <summary>
			/// IPs of adapter
			/// </summary>
			public IPAndMask[] IPandMask;
			/// <summary>
			/// Gateways of adapater
			/// </summary>
			public string[] Gateways;
		}
		/// <summary>
		/// Constructor Dummy
		/// </summary>
		public IPSupport()
		{ }

		/// <summary>
		/// Get IP and Mask for a specific host name, performs DNS lookup
		/// </summary>
		/// <param name="HostName">Host name like localhost, example.com ip v4 or v6 IP</param>
		/// <param name="IgnoreList">Ignore list for IP</param>
		/// <returns>IPandMask linking the host name IP with appropriate network adapter mask</returns>
		public IPAndMask[] GetIPAndMask(string HostName, string[] IgnoreList)
		{
			AdaptersWithIPs[] IPAdaptersWithMasks = GetNetworkAdapters();
			IPAndMask[] IPS =  GetIPs(HostName);
			return GetMatchingIPs(HostName, IPS, IPAdaptersWithMasks, IgnoreList);
		}

		/// <summary>
		/// Convert IP v4 string to byte adress
		/// </summary>
		/// <param name="IPString">IP Address in IP v4</param>
		/// <returns>Byte array with 4 entries or throw Exception</returns>
		private byte[] IPv4ToByteArray(string IPString)
		{
			byte[] IPArray = new byte[4];
			string[] IPFields = IPString.Split(new char[] { '.' });
			int counter = IPFields.Length;
			for (int i = 0; i < counter && i < 4; i++)
			{
				IPArray[i] = Convert.ToByte(Convert.ToInt32(IPFields[i]));
			}
			return IPArray;
		}
		/// <summary>
		/// Convert IP v6 string to short array adress (hex)
		/// </summary>
		/// <param name="IPString">IP Address in IP v6</param>
		/// <returns>Short array from IP v6 array from hexadecimal numbers</returns>
		private ushort[] IPv6ToShortArray(string IPString)
		{
			ushort[] IPArray = new ushort[8];
			string[] IPTemp = IPString.Split(new char[] { '%' });
			
			int ZerosNeeded = (IPTemp[0].Replace("::", ":").Length - IPTemp[0].Replace(":", "").Length);
			string ZerosString = "";
			for (int i = 0; i < (7 - ZerosNeeded); i++)
			{
				ZerosString += ":0";
			}
			ZerosString+= ":";
			//Remove double ':'
			string[] IPFields = IPTemp[0].Replace("::", ZerosString).Split(new char[] { ':' });
			int counter = IPFields.Length;
			for (int i = 0; i < counter && i < 8; i++)
			{
				if (IPFields[i].Trim() == "")
					IPFields[i] = "0";
				IPArray[i] = (ushort)Convert.ToInt32(IPFields[i], 16);
			}
			return IPArray;
		}
		/// <summary>
		/// Checks if IP is belonging to ipS and mask
		/// </summary>
		/// <param name="ipamS"></param>
		/// <param name="ipamA"></param>
		/// <returns></returns>
		private bool MatchIPAndMaskv4(IPAndMask ipamS, IPAndMask ipamA)
		{
		   bool match = true;
			try
			{
					byte[] IPS = IPv4ToByteArray(ipamS.IP);
					byte[] IPA = IPv4ToByteArray(ipamA.IP);
					byte[] MaskA = IPv4ToByteArray(ipamA.Mask);
					
					int[] ResultS = new int[4];
					int[] ResultA = new int[4];

					for(int i = 0; i<ResultS.Length; i++)
					{
						ResultS[i] = IPS[i] & MaskA[i];
						ResultA[i] = IPA[i] & MaskA[i];
						if(ResultS[i]!= ResultA[i])
						{
							match = false;
						}
					}
			}
			catch
			{ 
				match = false; 
			}
			return match;
		}
		private bool MatchIPAndMaskv6(IPAndMask ipamS, IPAndMask ipamA)
		{
		   bool match = true;
			try
			{

				ushort[] IPS = IPv6ToShortArray(ipamS.IP);
				ushort[] IPA = IPv6ToShortArray(ipamA.IP);
				for(int i = 0; i<4; i++)
				{
					if(IPS[i]!= IPA[i])
					{
						match = false;
					}
				}
			}
			catch
			{ 
				match = false; 
			}
			return match;
		}
		private IPAndMask[] GetMatchingIPs(string OriginalInput, IPAndMask[] IPList, AdaptersWithIPs[] AdaptersWithIPList, string[] IgnoreList)
		{
			List<IPAndMask> IPL = new List<IPAndMask>();
			List<IPAndMask> IPLgw = new List<IPAndMask>();
			List<IPAndMask> IPv6L = new List<IPAndMask>();
			List<IPAndMask> IPv6Lgw = new List<IPAndMask>();
			bool ignor;
			if (IgnoreList == null)
				IgnoreList = new string[] {};
			
			foreach(IPAndMask ip in IPList)
			{
				foreach(AdaptersWithIPs AIPWM in AdaptersWithIPList)
				{
					foreach(IPAndMask AIPWMip in AIPWM.IPandMask)
					{
						if (AIPWMip.IPType == ip.IPType)
						{
							if (AIPWMip.IPType == EIPType.IPv4)
							{
								ignor = false;
								foreach (string strIgnore in IgnoreList)
								{
									if (strIgnore.Trim() != "" && ip.IP.StartsWith(strIgnore))
									{
										ignor = true;
									}
								}
								if (!ignor)
								{
									if (MatchIPAndMaskv4(ip, AIPWMip))
									{
										if (!IPL.Contains(ip))
										{
											IPLgw.Remove(ip);
											if (OriginalInput != ip.IP)
											{
												IPL.Add(ip);
											}
											else
											{
												IPL.Insert(0, ip);
											}
										}
									}
									else if (AIPWM.Gateways.Length != 0 && !IPL.Contains(ip) && !IPLgw.Contains(ip))
									{
										if (OriginalInput != ip.IP)
										{
											IPLgw.Add(ip);
										}
										else
										{
											IPLgw.Insert(0, ip);
										}
									}
								}
							}
							else if (ip.IPType == EIPType.IPv6)
							{
								ignor = false;
								foreach (string strIgnore in IgnoreList)
								{
									if (strIgnore.Trim() != "" && ip.IP.StartsWith(strIgnore))
									{
										ignor = true;
									}
								}
								if (!ignor)
								{
									if (MatchIPAndMaskv6(ip, AIPWMip))
									{
										if (!IPv6L.Contains(ip))
										{
											IPv6Lgw.Remove(ip);
											if (OriginalInput != ip.IP)
											{
												IPv6L.Add(ip);
											}
											else
											{
												IPv6L.Insert(0, ip);
											}
										}
									}
									else if (AIPWM.Gateways.Length != 0 && !IPv6L.Contains(ip) && !IPv6Lgw.Contains(ip))
									{
										if (OriginalInput != ip.IP)
										{
											IPv6Lgw.Add(ip);
										}
										else
										{
											IPv6Lgw.Insert(0, ip);
										}
									}

								}
							}
						}
					}
						
				}
			}
			//all wg candidates at last position
			foreach (IPAndMask IPWG in IPLgw)
			{
				IPL.Add(IPWG);
			}
			//first v6 candidates
			foreach (IPAndMask IPWG in IPv6L)
			{
				IPL.Add(IPWG);
			}
			//all wg candidates at last position
			foreach (IPAndMask IPWG in IPv6Lgw)
			{
				IPL.Add(IPWG);
			}

			return IPL.ToArray();

		}
		/// <summary>
		/// Retrieve all IPs from a specific host
		/// </summary>
		/// <param name="PCName">Name of host or IP</param>
		/// <returns>Array of IPs or empty array from IPAndMask class</returns>
		private IPAndMask[] GetIPs(string PCName)
		{
			IPAndMask[] IPWM = new IPAndMask[0];

			try
			{
				if (PCName.ToUpper() == "LOCALHOST") //To have the same IP as for communication with non local sources
				{
					IPWM = GetIPPriv(PCName);
					if (IPWM.Length != 0)
					{
						string TMPIP = IPWM[0].IP;
						IPWM = GetIPPriv(TMPIP);
					}
				}
				else
				{
					IPWM = GetIPPriv(PCName);
				}
			}
			catch
			{
				IPWM = new IPAndMask[0];
			}
			return IPWM;
		}
		/// <summary>
		/// Retrieves ip address from a host name aka DNS ending up in system.net.dns
		/// GetHostEntry method
		/// </summary>
		/// <param name="PCName">domain name or host name</param>
		/// <returns>List of addresses</returns>
		private IPAndMask[] GetIPPriv(string PCName)
		{
			IPAndMask[] IPWM = new IPAndMask[0];

			try
			{
				System.Net.IPHostEntry myHost;
				myHost = System.Net.Dns.GetHostEntry(PCName);
				IPWM = new IPAndMask[myHost.AddressList.Length];
				for (int i = 0; i < myHost.AddressList.Length; i++)
				{
					System.Net.IPAddress addr = myHost.AddressList[i];
					IPWM[i] = new IPAndMask();
					IPWM[i].IP = addr.ToString();
					IPWM[i].Mask = "";
					if (addr.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
					{
						IPWM[i].IPType = EIPType.IPv4;
					}
					else if (addr.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
					{
						IPWM[i].IPType = EIPType.IPv6;
					}
				}
			}
			catch
			{
				IPWM = new IPAndMask[0];
			}
			return IPWM;
		}
		/// <summary>
		/// Retrieve all network adapters installed
		/// </summary>
		/// <returns>List of adaptersWithTip from class list</returns>
		private AdaptersWithIPs[] GetNetworkAdapters()
		{
			List<AdaptersWithIPs> ADAL = new List<AdaptersWithIPs>();

			foreach (NetworkInterface CurrentNetworkInterface in NetworkInterface.GetAllNetworkInterfaces())
			{
				//supress tunnel interfaces
				if (CurrentNetworkInterface.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
				{
					AdaptersWithIPs CurrentAIP = new AdaptersWithIPs();
					List<IPAndMask> IPS = new List<IPAndMask>();
					List<string> Gateways = new List<string>();
					CurrentAIP.AdapterName = CurrentNetworkInterface.Description;
					IPInterfaceProperties CurrentIPInterfaceProperties = CurrentNetworkInterface.GetIPProperties();

					UnicastIPAddressInformationCollection CurrentIPAdressInformationCollection = CurrentIPInterfaceProperties.UnicastAddresses;
					if (CurrentIPAdressInformationCollection.Count > 0)
					{
						foreach (UnicastIPAddressInformation CurrentIpAdressEntry in CurrentIPAdressInformationCollection)
						{
							IPAndMask CIPADD = new IPAndMask();
							CIPADD.IP = CurrentIpAdressEntry.Address.ToString();
							if (CurrentIpAdressEntry.Address.AddressFamily == AddressFamily.InterNetwork)
							{
								CIPADD.IPType = EIPType.IPv4;
								if (CurrentIpAdressEntry.IPv4Mask != null)
								{
									CIPADD.Mask = CurrentIpAdressEntry.IPv4Mask.ToString();
								}
								else
								{
									CIPADD.Mask = "255.255.255.255";
								}
							}
							else if (CurrentIpAdressEntry.Address.AddressFamily == AddressFamily.InterNetworkV6)
							{
								CIPADD.IPType = EIPType.IPv6;
								CIPADD.Mask = "";
							}
							IPS.Add(CIPADD);
						}
					}
					GatewayIPAddressInformationCollection GatewayIPAdressInformationCollection = CurrentIPInterfaceProperties.GatewayAddresses;
					if (GatewayIPAdressInformationCollection.Count > 0)
					{
						foreach (GatewayIPAddressInformation CurrentGWIpAdressEntry in GatewayIPAdressInformationCollection)
						{
							Gateways.Add(CurrentGWIpAdressEntry.Address.ToString());
						}
					}
					CurrentAIP.IPandMask = IPS.ToArray();
					CurrentAIP.Gateways = Gateways.ToArray();
					ADAL.Add(CurrentAIP);
				}
			}
			return ADAL.ToArray();
		}
	}
}
