using System;

namespace Pelretro.PrintService.BusinessModel.Configuration
{
    /// <summary>
    /// Model for all settings needed for a proxy
    /// </summary>
    [Serializable]
    public class ProxySettings : ICloneable
    {
        /// <summary>
        /// Types which a proxy could have
        /// </summary>
        public enum ProxyTypes
        {
            /// <summary>
            /// No proxy should be used
            /// </summary>
            None,
            /// <summary>
            /// Use the systems proxy
            /// </summary>
            System,
            /// <summary>
            /// Use manualy configured proxy
            /// </summary>
            Manual
        }

        /// <summary>
        /// Gets or sets the network adress of the proxies
        /// </summary>
        public string ProxyAdress { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the network port of the proxy
        /// </summary>
        public int ProxyPort { get; set; }

        /// <summary>
        /// Gets or sets the type of the proxy
        /// </summary>
        public ProxyTypes ProxyType { get; set; }

        /// <summary>
        /// Gets or sets if credentials should be used for the proxy
        /// </summary>
        public bool UseCredentials { get; set; }

        /// <summary>
        /// Gets or sets the username to use for the proxy
        /// </summary>
        public string ProxyUsername { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the password to use for the proxy
        /// </summary>
        public string ProxyPassword { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets if no proxy should be used
        /// </summary>
        public bool IsNone
        {
            get
            {
                return ProxyType == ProxyTypes.None;
            }

            set
            {
                if (value)
                {
                    ProxyType = ProxyTypes.None;
                }
            }
        }

        /// <summary>
        /// Gets or sets if the systems proxy should be used
        /// </summary>
        public bool IsSystem
        {
            get
            {
                return ProxyType == ProxyTypes.System;
            }

            set
            {
                if (value)
                {
                    ProxyType = ProxyTypes.System;
                }
            }
        }

        /// <summary>
        /// Gets or sets if manual settings for the proxy should be used
        /// </summary>
        public bool IsManual
        {
            get
            {
                return ProxyType == ProxyTypes.Manual;
            }

            set
            {
                if (value)
                {
                    ProxyType = ProxyTypes.Manual;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the class <see cref="ProxySettings"/>
        /// </summary>
        public ProxySettings()
        {
            ProxyType = ProxyTypes.None;
            ProxyAdress = "127.0.0.1";
            ProxyPort = 9999;
        }

        /// <summary>
        /// Clones the current proxy settings this
        /// </summary>
        /// <returns>clone of this proxy settings</returns>
        public object Clone()
        {
            var clone = new ProxySettings
            {
                ProxyAdress = this.ProxyAdress,
                ProxyPassword = this.ProxyPassword,
                ProxyPort = this.ProxyPort,
                ProxyType = this.ProxyType,
                ProxyUsername = this.ProxyUsername,
                UseCredentials = this.UseCredentials
            };

            return clone;
        }
    }
}
