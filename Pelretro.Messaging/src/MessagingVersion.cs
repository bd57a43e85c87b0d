using System;

namespace Pelretro.Messaging
{

	/// <summary>
	/// Version to be connected to messaging server
	/// </summary>
	[Serializable]
	public class MessagingVersion 
	{
		private int iMajor;
		private int iMinor;
		private int iRevision;
		private int iBuild;

		/// <summary>
		/// Default Constructor
		/// </summary>
		public MessagingVersion() :this(9, 11, 0, 0) { }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="major">Major version</param>
		/// <param name="minor">Minor version</param>
		/// <param name="revision">Revison</param>
		/// <param name="build">Build</param>
		public MessagingVersion(int major, int minor, int revision, int build)
		{
			iMajor = major;
			iMinor = minor;
			iRevision = revision;
			iBuild = build;
		}

		/// <summary>
		/// For converting form clien
		/// </summary>
		/// <param name="stringToConvert"></param>
		public MessagingVersion(string stringToConvert)
		{
			iMajor = 0;
			iMinor = 0;
			iRevision = 0;
			iBuild = 0;
			if (!string.IsNullOrEmpty(stringToConvert))
			{
				string[] strarr = stringToConvert.Split(new char[] { '.' });
				if (null != strarr && strarr.Length >= 4)
				{
					try
					{
						 iMajor = Convert.ToInt32(strarr[0]);
						 iMinor = Convert.ToInt32(strarr[1]);
						 iRevision = Convert.ToInt32(strarr[2]);
						 iBuild = Convert.ToInt32(strarr[3]);
					}
					catch 
					{ }
				}
			}
		}
      public int Major
		{ 
			set{ iMajor = value; } 
			get{ return iMajor; } 
		}
		public int Minor
		{
			set { iMinor = value; } 
			get { return iMinor ; } 
		}
		public int Revision
		{ 
			set { iRevision = value; } 
			get { return iRevision ; } 
		}
		public int Build{ 
			set { iBuild = value; } 
			get { return iBuild; } 
		}
		/// <summary>
		/// Get stirng
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return  string.Format("{0}.{1}.{2}.{3}", 
				iMajor.ToString(), 
				iMinor.ToString(), 
				iRevision.ToString(), 
				iBuild.ToString());
		}
		/// <summary>
		/// Checks if new connection is higher than connected
		/// </summary>
		/// <param name="extvers"></param>
		/// <returns>True or False if new conntection is a newer version</returns>
		public bool IsNewerVersion(MessagingVersion extvers)
		{
			bool IsNew = false;
			if(extvers.Major > iMajor)
			{
				IsNew	= true; 
			}else
			{
				if(extvers.Major == iMajor && extvers.Minor > iMinor)
				{
					IsNew	= true; 
				}      		
			}

			return IsNew;
		}
    }
}
