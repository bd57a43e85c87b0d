using System;

using static Pelretro.Translation;

namespace Pelretro.ScanTools.Remoting.Common
{
    /// <summary>
    /// The session configuration settings passed to the messaging application from a client.
    /// </summary>
    [Serializable]
    public class SessionParam
    {
        /// <summary>
        /// The caption for the session.
        /// </summary>
        public string Caption { get; set; }
        /// <summary>
        /// The full path to the configuration file.
        /// </summary>
        public string ConfigFileName { get; set; }
        /// <summary>
        /// Different session configurations.
        /// </summary>
        public ParamList SessionParameter { get; set; }

        /// <summary>
        /// The default constructor.
        /// </summary>
        public SessionParam()
            : this(String.Empty, String.Empty, new ParamList())
        { }

        /// <summary>
        /// The constructor that specifies the session settings.
        /// </summary>
        public SessionParam(string Caption, string ConfiFilename, ParamList SessionParameter)
        {
            this.Caption = Caption;
            this.ConfigFileName = ConfiFilename;
            this.SessionParameter = SessionParameter;
        }
    }
}
