using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using Pelretro;
using Pelretro.Config;
using Pelretro.Messaging;

namespace Pelretro.ScanTools
{
	public abstract class ParamListIni : IConfigFileOperator, IDisposable
	{
		protected ParamList Parameters { get; set; }
        private ConfigFile configFile;
        private ConfigFileTree configFileTree;

        private List<ConfigFileError> lastErrors = new List<ConfigFileError>();

        private bool isValidCRC = true;

        private bool containsCRC;

        private bool saveModifiedToDisk = true;

        protected IniConfig iniConfig = new IniConfig();
        protected List<string> messages = new List<string>();

        protected abstract ParamList getDefaultParamList();

        /// <summary>
        /// Add message to message log 
        /// </summary>
        /// <param name="message"></param>
        protected void develop(string message)
        {
            messages.Add(message);
        }

        /// <summary>
        /// Add message to message log 
        /// </summary>
        /// <param name="message"></param>
        protected void support(string message)
        {
            messages.Add(message);
        }


        public string Filename { get; private set; }

        public bool IsNew => configFile == null || configFile.IsNew;

        public bool IsValidCRC => isValidCRC;

        public System.Collections.ObjectModel.ReadOnlyCollection<string> Messages
            => this.messages.AsReadOnlyThreadSafe();

        protected virtual void checkAgainstDefaultList(bool removeReorderContents)
        {
            var messages = Parameters.CheckAgainstDefaultList(getDefaultParamList(), removeReorderContents);

            foreach (string message in messages)
                support(message);
        }

        public void SetCountParameter(string Section, int CountValue)
        {
            Parameters.SetCountParameter(getDefaultParamList(), Section, CountValue);
        }


        protected virtual void fillParamList()
        {
            string crc = iniConfig.GetStringParamValue(iniConfig.CRCSectionName, iniConfig.CRCSectionName);
            Parameters.FillListWithIni(iniConfig);

            string configString = Parameters.ToIniConfig().SaveConfigToString();

            iniConfig = new IniConfig(iniConfig.CaseSensitive, iniConfig.CurrentEncoding);
            iniConfig.LoadConfigFromString(configString, true, true, true);


            if (!string.IsNullOrEmpty(crc))
            {
                if (!isValidCRC)
                    //wenn CRC falsch dann ergibt die Berechung des CRC9 nach dem LoadConfigFromString Methode den alten fehlerhaften CRC (vor dieser Operation) 
                    iniConfig.SetParam(iniConfig.CRCSectionName, iniConfig.CRCSectionName, crc);    //daher den alten fehlerhaften CRC wieder einsetzen 
                else
                    //wenn CRC richtig dann ergibt die Berechung des CRC9 nach dem LoadConfigFromString 
                    //denselben CRC wie im eingelesenen ini-file 
                    iniConfig.SetParam(iniConfig.CRCSectionName, iniConfig.CRCSectionName, iniConfig.CRC);          //daher den nun korrekten CRC wieder einsetzen                
            }
        }

        //----------------------------------------------------------------------

        /// <summary>
        /// Constructor
        /// </summary>
        public ParamListIni()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="filepath"></param>
        public ParamListIni(String filepath) : this(null, filepath) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configFileTree"></param>
        /// <param name="filename"></param>
        public ParamListIni(ConfigFileTree configFileTree, string filename)
            : this(configFileTree, true, filename)
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configFileTree"></param>
        /// <param name="RemoveReorderContents">remove parameters not in def list and 
        /// reorder parameters acd to def list</param>
        /// <param name="filename"></param>
        public ParamListIni(
            ConfigFileTree configFileTree, 
            bool RemoveReorderContents, 
            string filename)
        {
            Init(configFileTree, filename, false, RemoveReorderContents);
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configFileTree"></param>
        /// <param name="filename"></param>
        /// <param name="saveModifiedToDisk"></param>
        [Obsolete("parametrize removeReorderContent")]
        public ParamListIni(
            ConfigFileTree configFileTree, string filename, bool saveModifiedToDisk)
            : this(configFileTree, filename, saveModifiedToDisk, true)
        {
        }
        /// <summary>
        ///  Constructor
        /// </summary>
        /// <param name="configFileTree"></param> 
        /// <param name="filename"></param>
        /// <param name="saveModifiedToDisk"></param>
        /// <param name="removeReorderContents">removes parameters from file which 
        /// are not in the default list and reorders the parameters based on the 
        /// order in the default list and Filling default values not configured in file</param>
        [Obsolete("this methode should be private")]
        public ParamListIni(ConfigFileTree configFileTree, 
            string filename, bool saveModifiedToDisk, bool removeReorderContents)
        {
            Init(configFileTree, filename, saveModifiedToDisk, removeReorderContents);
        }

        /// <summary>
        ///  Load paramlist from config file tree
        /// </summary>
        /// <param name="ConfigFileTree"></param> 
        /// <param name="Filename"></param>
        /// <param name="SaveModifiedToDisk">true: write changed content to local disk immediately</param>
        /// <param name="RemoveReorderContents">true: removes parameters from file which 
        /// are not in the default list and reorders the parameters based on the 
        /// order in the default list and Filling default values not 
        /// configured in file</param>
        private void Init(
            ConfigFileTree ConfigFileTree, 
            string Filename, 
            bool SaveModifiedToDisk, 
            bool RemoveReorderContents = true)
        {
            this.configFileTree = ConfigFileTree;
            this.Filename = Filename;
            this.saveModifiedToDisk = SaveModifiedToDisk;

            Parameters = getDefaultParamList();

            try
            {
                configFile = ConfigFileTree == null ?
                    new ConfigFile((MsgConnect)null, Filename, "") :
                    ConfigFileTree.GetConfigFileByFilenameSubSearch(Filename);

                if (configFile != null)
                {
                    iniConfig.LoadConfigFromString(configFile.GetString());
                    initParameters(RemoveReorderContents);
                    support(string.Format("loaded config from: {0}", Filename));
                }
                else
                {
                    support(string.Format("Config file not found: {0} - using defaults", Filename));
                    string localFilename = Path.Combine(ConfigFileTree.LocalTreeName, this.Filename);
                    string remoteFilename = Path.Combine(ConfigFileTree.RemoteTreeName, this.Filename);

                    configFile = new ConfigFile(new MemoryStream(), localFilename, remoteFilename);

                    ConfigFileTree.AppendConfigFile(configFile);
                    iniConfig.LoadConfigFromString("");
                    initParameters(RemoveReorderContents);

                }
            }
            catch (Exception ex)
            {
                support(string.Format("EXCEPTION while loading config from: {0}, using defaults - exception: {1}",
                    Filename, EM_Exception.GetFullMessage(ex)));
                Parameters = getDefaultParamList();
            }
            SaveToConfigFile(false);
        }

        /// <summary>
        /// load paramlist from inifile-stream
        /// </summary>
        /// <param name="IniContent">ini-filecontent</param>
        public void Init(StreamReader IniContent)
        {
            configFileTree = null;
            configFile = null;
            Filename = null;

            Parameters = getDefaultParamList();

            try
            {
                IniContent.BaseStream.Position = 0;
                string content = IniContent.ReadToEnd();
                iniConfig.LoadConfigFromString(content);
                initParameters(true);
            }
            catch (Exception ex)
            {
                support(string.Format("EXCEPTION while loading config, using defaults - exception: {0}",
                    EM_Exception.GetFullMessage(ex)));
                Parameters = getDefaultParamList();
            }
        }

        private string originalConfigString => configFile?.GetString() ?? default;


        public void SaveToConfigFile() => SaveToConfigFile(false);

        public void SaveToConfigFile(bool SaveCRC)
        {
            if (configFile == null)
            {
                string localFilename = Path.Combine(configFileTree.LocalTreeName, Filename);
                string remoteFilename = Path.Combine(configFileTree.RemoteTreeName, Filename);

                configFile = new ConfigFile(new MemoryStream(), localFilename, remoteFilename);

                configFileTree.AppendConfigFile(configFile);
            }

            IniConfig iniConfig = Parameters.ToIniConfig();

            if (SaveCRC) 
                iniConfig.SetParam(iniConfig.CRCSectionName, iniConfig.CRCSectionName, iniConfig.CRC);

            string configString = iniConfig.SaveConfigToString();

            configFile.SetString(configString);

            //write to disk immediately if explicitly ordered by call of constructor
            if (this.saveModifiedToDisk && configFile.ContentChanged)
            {
                support(string.Format("Configfile changed in memory - needs to be saved: {0}", configFile.LocalFileName));
                //write to localdisk immediatelly  useful e.g. for playsound during initialisation.
                using (System.IO.FileStream fs = new FileStream(configFile.LocalFileName, FileMode.Create, FileAccess.Write))
                {
                    configFile.FileContent.WriteTo(fs);
                }
            }
        }

        public void Save()
        {
            Save(false);
        }

        public void Save(bool SaveCRC)
        {
            lastErrors.Clear();
            SaveToConfigFile(SaveCRC);

            configFile.SaveModified();

            List<ConfigFile.LastErrorsEnum> configWriteErrors = configFile.GetLastErrors();

            if (configWriteErrors.Count > 0)
                lastErrors.Add(
                    new ConfigFileError()
                    {
                        AffectedFile = configFile,
                        Errors = configWriteErrors
                    });
        }

        public string SaveConfigToString(bool SaveCRC)
        {
            SaveToConfigFile(SaveCRC);
            return this.configFile.GetString();
        }
        public string SaveConfigToString()
        {
            return SaveConfigToString(false);
        }


        public List<ConfigFileError> GetConfigFileOperationErrors()
                        => lastErrors.ToList();

        private void addRemovedParameters(ParamList origList)
        {
            foreach(ParamDef p in origList)
            {
                if(!string.IsNullOrEmpty(p.SectionName) 
                    && !string.IsNullOrEmpty(p.ParamName))
                {
                    if(this.Parameters.GetParameter(p.SectionName, p.ParamName) == null)
                    {
                        //(re) add removed param
                        this.Parameters.Add(p);
                    }

                }
            }
        }

        //----------------------------------------------------------------------

        private void initParameters(bool removeReorderContents)
        {
            try
            {
                ParamList oldParams = null;

                if(!removeReorderContents)
                {
                    oldParams = new ParamList();

                    oldParams.CreateFromIniConfig(iniConfig);
                }

                this.containsCRC = iniConfig.GetStringParamValue(iniConfig.CRCSectionName, iniConfig.CRCSectionName) != "";
                this.isValidCRC = this.containsCRC ?
                    iniConfig.CRC == iniConfig.GetStringParamValue(
                        iniConfig.CRCSectionName,
                        iniConfig.CRCSectionName)
                    : true;

                fillParamList();
                checkAgainstDefaultList(removeReorderContents);

                if(!removeReorderContents)
                {
                    this.addRemovedParameters(oldParams);
                }   
            }
            catch (Exception ex)
            {
                support(string.Format("EXCEPTION while loading config, using defaults - exception: {0}",
                    EM_Exception.GetFullMessage(ex)));
                Parameters = getDefaultParamList();
            }
        }

		#region IDisposable Support
		private bool disposedValue = false; // To detect redundant calls

		protected virtual void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				if (disposing)
				{
					if(this.configFileTree == null)
					{
						using (this.configFile)
						{
						}
					}
				}


				disposedValue = true;
			}
		}

		public void Dispose()
		{
			// Do not change this code. Put cleanup code in Dispose(bool disposing) above.
			Dispose(true);
		}

		#endregion

	}
}
