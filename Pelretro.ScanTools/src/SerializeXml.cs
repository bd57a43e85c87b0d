/*
 * Turns objects of type T into strings with either XmlSerializer or DataContractSerializer and
 * keeps that string as the content of a ConfigFile taken from, or added to, a ConfigFileTree. The
 * constructor stores the tree, file name, serializer choice and the parameter later passed to
 * InitializeAfterDeserialize. Load finds the file again, reads its content back into a T and
 * reports failures through MsgConnect, returning default(T) instead of throwing. SaveToConfigFile
 * only replaces the in-memory content, while Save also calls SaveModified and collects write
 * errors. The static Serialize and Deserialize overloads do the same conversion without any config
 * file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml.Serialization;
using Pelretro;
using Pelretro.Config;
using Pelretro.Messaging;

namespace Pelretro.ScanTools
{
    /// <summary>
    /// XML to/from string serializer.
    /// developed for usage of serialized printer-setting in scantools.
    /// based on https://social.technet.microsoft.com/wiki/contents/articles/30811.c-serialize-object-to-string-and-deserialize-string-to-object.aspx
    /// </summary>
    /// <typeparam name="InitParamType">Type of param passed in when deserializing object</typeparam>
    public class SerializeXml<T, InitParamType> :
        IDisposable, IConfigFileOperator
        where T : ISerializeXml<InitParamType>
    {
        /// <summary>
        /// Current file. It is null when the tree lookup found nothing; SaveToConfigFile then
        /// creates and appends one.
        /// </summary>
        private ConfigFile configFile;
        private ConfigFileTree configFileTree;
        private string filename;
        /// <summary>
        /// Set only by the constructor; true selects XmlSerializer, false selects
        /// DataContractSerializer in Serialize and the instance Deserialize.
        /// </summary>
        private bool serializeAsRealXml;

        /// <summary>
        /// When null, develop and support drop their messages silently because of the
        /// null-conditional calls.
        /// </summary>
        public MsgConnect MsgConnect { get; private set; }       

        /// <summary>
        /// Sends the message through MsgConnect at the Support protocol level, the same level as
        /// support.
        /// </summary>
        protected virtual void develop(string message)
        {
            MsgConnect?.Develop(message, Messaging.MessagingTypes.ProtocolLevels.Support, false);
        }

        protected virtual void support(string message)
        {
            MsgConnect?.Support(message, Messaging.MessagingTypes.ProtocolLevels.Support, false);
        }

        /// <summary>
        /// Uses the serializer chosen at construction. The StreamReader has no explicit encoding,
        /// so it detects a byte order mark and otherwise reads UTF-8.
        /// </summary>
        public string Serialize(T data)
        {
            string Result = null;
            MemoryStream msSerialize = null;
            try
            {
                // Memory stream to serialize object tot
                msSerialize = new MemoryStream();

                if (serializeAsRealXml)
                {
                    if (serializeAsRealXml == true)
                    {
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
                        xmlSerializer.Serialize(msSerialize, data);
                    }
                }
                else
                {
                    DataContractSerializer dcs = new DataContractSerializer(typeof(T));
                    dcs.WriteObject(msSerialize, data);
                }

                //Reset stream postion
                msSerialize.Position = 0;


                //Convert stream to string
                using (StreamReader readmsSerialize = new StreamReader(msSerialize))
                {
                    // Setting the local to null hands ownership of the stream to the reader, so
                    // the finally block does not dispose it a second time.
                    msSerialize = null;
                    Result = readmsSerialize.ReadToEnd();
                }//End using stream reader


            }//End Try
            finally
            {                               
                // Only true if serialization threw before the reader took the stream.
                if (msSerialize != null)
                {
                    msSerialize.Dispose();
                }//End if close memory stream check
            }//End Finally      

            //Return serilaize string back to user
            return Result;
        }//End Function Serialize


        /// <summary>
        /// Same steps as the instance Serialize, but the serializer choice comes from the argument
        /// and the reader is created with UTF-8 explicitly.
        /// </summary>
        public static string Serialize(T data, bool SerializeAsRealXml)
        {
            string Result = null;
            MemoryStream msSerialize = null;
            try
            {
                // Memory stream to serialize object tot
                msSerialize = new MemoryStream();

                if (SerializeAsRealXml)
                {
                    if (SerializeAsRealXml == true)
                    {
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
                        xmlSerializer.Serialize(msSerialize, data);
                    }
                }
                else
                {
                    DataContractSerializer dcs = new DataContractSerializer(typeof(T));
                    dcs.WriteObject(msSerialize, data);
                }

                //Reset stream postion
                msSerialize.Position = 0;


                //Convert stream to string
                using (StreamReader readmsSerialize = new StreamReader(msSerialize, Encoding.UTF8))
                {
                    msSerialize = null;
                    Result = readmsSerialize.ReadToEnd();
                }//End using stream reader


            }//End Try
            finally
            {
                if (msSerialize != null)
                {
                    msSerialize.Dispose();
                }//End if close memory stream check
            }//End Finally      

            //Return serilaize string back to user
            return Result;
        }//End Function Serialize




        /// <summary>
        /// Errors from Save are appended here and never cleared, so they build up over repeated
        /// Save calls on one instance.
        /// </summary>
        private List<ConfigFileError> lastErrors = new List<ConfigFileError>();

        /// <summary>
        /// Constructor. 
        /// </summary>
        public SerializeXml() { }

        public ConfigFile ConfigFile => configFile;

        /// <summary>
        /// Handed to InitializeAfterDeserialize after every load done through Load.
        /// </summary>
        private InitParamType initParam { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configFileTree"></param>
        /// <param name="filename"></param>
        public SerializeXml(InitParamType initParam, MsgConnect msgConnect, ConfigFileTree configFileTree, string filename, bool SerializeAsRealXml = false)
        {
            this.initParam = initParam;
            this.MsgConnect = msgConnect;
            this.configFileTree = configFileTree;
            this.filename = filename;
            this.serializeAsRealXml = SerializeAsRealXml;

            // Finds the file at construction so ConfigFile and ContentEquals work before Load is
            // called.
            configFile = configFileTree.GetConfigFileByFilenameSubSearch(filename);
        }

        public T Load()
        {
            T data = default; 

            try
            {
                // Looks the file up again so a file added to the tree after construction is found.
                configFile = configFileTree.GetConfigFileByFilenameSubSearch(filename);

                if (configFile != null)
                {
                    // Deserialize catches its own errors and returns default(T), so data can be
                    // default here even when the file exists.
                    data = Deserialize(configFile.FileContent, this.initParam);
                    support(string.Format("loaded config from: {0}", filename));
                }
            }
            catch (Exception ex)
            {
                support(string.Format("EXCEPTION while loading config from: {0}" +
                    " - exception: {1}", filename, EM_Exception.GetFullMessage(ex)));
            }


            // default(T) when the file is missing or could not be read.
            return data;
        }


        /// <summary>
        /// XmlSerializer reads the stream directly; DataContractSerializer reads a UTF-8 copy made
        /// by getUtf8Stream. Any exception is reported through support and default(T) is returned.
        /// </summary>
        private T Deserialize(Stream stream, InitParamType initParam = default)
        {
            T Data;

            try
            {
                if (serializeAsRealXml)
                {
                    if (serializeAsRealXml == true)
                    {
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
                        Data = (T)xmlSerializer.Deserialize(stream);
                        Data.InitializeAfterDeserialize(initParam);
                        return Data;
                    }
                    else
                    {
                        return default(T);
                    }
                }
                DataContractSerializer ds = new DataContractSerializer(typeof(T));


                // The copy is disposed here; the stream that was passed in stays open.
                using (Stream utf8stream = getUtf8Stream(stream))
                {
                    try
                    {
                        Data = (T)ds.ReadObject(utf8stream);
                        Data.InitializeAfterDeserialize(initParam);
                    }
                    catch
                    {
                        throw;
                    }
                }

                //Return the deserialized object after converrsion.
                return Data;
            }
			catch(Exception ex)
			{
                support(string.Format("could not deserialize {0}: {1}", typeof(T).FullName, EM_Exception.GetFullMessage(ex)));
                return default(T);
			}

        }// End Method Deserialize

        /// <summary>
        /// Convert stream to UTF8
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        private Stream getUtf8Stream(Stream stream)
        {
            // Detects the encoding of the incoming stream, decodes the whole content with it and
            // re-encodes it as UTF-8 into a new MemoryStream positioned at 0, ready for the
            // DataContractSerializer.
            IOHelper ioHelper = new IOHelper();
            Encoding encodingStream = ioHelper.GetFileEncodingFromFileStream(stream);
            StreamReader reader = new StreamReader(stream, encodingStream);

            string streamContent = reader.ReadToEnd();

            byte[] fileBytesUTF8 = Encoding.Convert(reader.CurrentEncoding, Encoding.UTF8, reader.CurrentEncoding.GetBytes(streamContent));

            MemoryStream msSerialize = new MemoryStream();

            msSerialize.Write(fileBytesUTF8, 0, fileBytesUTF8.Length);

            msSerialize.Position = 0;

            return msSerialize;
        }


        /// <summary>
        /// Unlike the instance overload, the DataContractSerializer path reads the given stream as
        /// is, without the UTF-8 conversion, and failures go to Trace because no MsgConnect is
        /// available in a static method.
        /// </summary>
        public static T Deserialize(Stream stream, bool SerializeAsRealXml, InitParamType initParam = default)
        {
            T Data;

            try
            {
                if (SerializeAsRealXml)
                {
                    if (SerializeAsRealXml == true)
                    {
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
                        Data = (T)xmlSerializer.Deserialize(stream);
                        Data.InitializeAfterDeserialize(initParam);
                        return Data;
                    }
                    else
                    {
                        return default(T);
                    }
                }



                //Return the deserialized object after converrsion.
                Data = (T)( new DataContractSerializer(typeof(T)).ReadObject(stream));
                Data.InitializeAfterDeserialize(initParam);


                return Data;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceWarning(string.Format("could not deserialize {0}: {1}", typeof(T).FullName, EM_Exception.GetFullMessage(ex)));
                return default(T);
            }

        }// End Method Deserialize



        private string originalConfigString => configFile?.GetString() ?? default;

        /// <summary>
        /// Serializes data with this instance's settings and compares the result with the file
        /// content; without a file the result is false.
        /// </summary>
        public bool ContentEquals(T data)
        {
            if (configFile == null)

                return false;

            string s = Serialize(data);

            return configFile.ContentEquals(s);
        }

        /// <summary>
        /// When no file exists, one is built from the tree's local and remote root names joined
        /// with the file name, for example local root plus "a.xml", and appended to the tree.
        /// </summary>
        public bool SaveToConfigFile(T data)
        {
            if (configFile == null)
            {
                string localFilename = Path.Combine(configFileTree.LocalTreeName, filename);
                string remoteFilename = Path.Combine(configFileTree.RemoteTreeName, filename);

                configFile = new ConfigFile(new MemoryStream(), localFilename, remoteFilename);

                configFileTree.AppendConfigFile(configFile);
            }

            string serializationString = Serialize(data);

            // Content is stored as UTF-8, matching what the instance Deserialize converts to when
            // reading.
            configFile.SetString(serializationString, Encoding.UTF8);

            if (configFile.ContentChanged)
                support(string.Format("Configfile changed in memory - needs to be saved: {0}", configFile.LocalFileName));

            // true only when the new string differs from the content held before this call.
            return configFile.ContentChanged;
        }

        /// <summary>
        /// Writes through SaveModified and returns FileOnDiskChanged from the ConfigFile after that
        /// write.
        /// </summary>
        public bool Save(T data)
        {
            bool contentChanged = SaveToConfigFile(data);

            configFile.SaveModified();
            // Puts the change result measured before SaveModified back into both flags, whatever
            // SaveModified left in them.
            configFile.ContentChanged = contentChanged;
            configFile.ChangedByUser = contentChanged;

            // ConfigFile here is the property, which returns the same object as configFile.
            List<ConfigFile.LastErrorsEnum> configWriteErrors = ConfigFile.GetLastErrors();
            if (configWriteErrors.Count > 0)
            {
                lastErrors.Add(
                    new ConfigFileError()
                    {
                        AffectedFile = configFile,
                        Errors = configWriteErrors
                    });
            }

            return configFile.FileOnDiskChanged;
        }

        /// <summary>
        /// Returns a copy, so callers cannot change the internal list.
        /// </summary>
        public List<ConfigFileError> GetConfigFileOperationErrors() => lastErrors.ToList();

        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls

        /// <summary>
        /// Disposes the current ConfigFile once; disposedValue makes later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // A using statement skips disposal when configFile is null, so instances that
                    // never found or created a file are handled.
                    using (configFile)
                    {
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
