using System;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace Pelretro.ScanTools
{
    /// <summary>
    /// descaning print settings form xml string
    /// </summary>
    [Serializable()]
    public class PrinterSettingsParamType
    {
        /// <summary>
        /// descancing printer string
        /// </summary>
        [NonSerialized()]
        private PrinterSettings printerSettings;

        private string encodedBase64;

        public PrinterSettingsParamType(string encodedBase64)
        {
            this.encodedBase64 = encodedBase64;
            initPrinterSettings();
        }

        private void initPrinterSettings()
        {
            ASCIIEncoding encoding = new ASCIIEncoding();
            byte[] bytes = encodedBase64 != null ?
                Convert.FromBase64String(encodedBase64) : null;

            if (bytes == null)
                return;

            using (MemoryStream msSerialize = new MemoryStream(bytes))
            {
                BinaryFormatter binaryFormatter
                    = new BinaryFormatter();
                binaryFormatter.Binder = new PrinterSettingsBinder();

                //Serialize from memory stream.
                printerSettings =
                    (PrinterSettings)binaryFormatter.Deserialize(msSerialize);
            }
        }

        /// <summary>
        /// restricts deserialization to printing types and primitive data
        /// </summary>
        private sealed class PrinterSettingsBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);

                if (type != null
                    && ((type.Assembly == typeof(PrinterSettings).Assembly
                            && type.Namespace == typeof(PrinterSettings).Namespace)
                        || type.IsPrimitive
                        || type == typeof(string)
                        || (type.IsArray && type.GetElementType().IsPrimitive)))
                    return type;

                throw new SerializationException(string.Format("type not allowed: {0}", typeName));
            }
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="printerSettings"></param>
        public PrinterSettingsParamType(PrinterSettings printerSettings)
        {
            this.PrinterSettings = printerSettings;
        }


        /// <summary>
        /// serialized string representation of printer settings
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.encodedBase64;
        }

        /// <summary>
        /// initilialize printerSettings after deserialization 
        /// </summary>
        /// <param name="context"></param>
        [System.Runtime.Serialization.OnDeserialized]
        void OnDeserializing(StreamingContext context)
        {
            initPrinterSettings();
        }


        /// <summary>
        /// conversion to printer-settings
        /// </summary>
        /// <param name="printerSettingsParamType">object to be casted</param>
        /// <returns>casted printer-settings</returns>
        public static explicit operator
            PrinterSettings(PrinterSettingsParamType printerSettingsParamType)
        {
            if (printerSettingsParamType == null)
                return null;

            return printerSettingsParamType.PrinterSettings;

        }

        /// <summary>
        /// Name of printer
        /// </summary>
        public string PrinterName
        {
            get
            {
                if (this.PrinterSettings == null)
                {
                    return string.Empty;
                } //End if

                return this.PrinterSettings.PrinterName;
            } //End Get PrinterName
        } //End Property PrinterName


        /// <summary>
        /// The Printer Settings object that is beeing serailized.
        /// </summary>
        public PrinterSettings PrinterSettings
        {
            get
            {
                return this.printerSettings;
            } //End Get PrinterSettings

            set
            {
                this.printerSettings = value;

                using (MemoryStream ms = new MemoryStream())
                {
                    BinaryFormatter bf
                        = new BinaryFormatter();

                    bf.Serialize(ms, this.printerSettings);

                    this.encodedBase64 = Convert.ToBase64String(ms.GetBuffer());
                }
            } //End Set PrinterSettings
        } //End Property PrinterSettings

    } //End Class PrinterSettingsParamType
}
