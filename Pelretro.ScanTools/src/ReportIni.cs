/*
 * Reads a report ini file through ParamListIni and exposes its Fields section through the Report
 * facade, which offers a Count plus per-field keys "<id>.Sign", "<id>.Caption" and "<id>.Length".
 * Each indexer access builds a new ReportDescription that looks its key up on demand and falls
 * back to a default when the key is missing.
 */
using System;
using Pelretro.Config;
using System.ComponentModel;

namespace Pelretro.ScanTools
{
    using Pelretro.ScanTools.Parameter;

    /// <summary>
    /// Descriptor for report ini file and contents.
    /// </summary>
    public class ReportIni : ParamListIni
    {
        /// <summary>
        /// The section for the report parameters.
        /// </summary>
        public ReportSection Report;

        protected override ParamList getDefaultParamList()
        {
            Report ReportTemplate = new Report();
            return ReportTemplate.ParamList;
        }

        /// <summary>
        /// Routes to a different base overload than the other constructor, passing
        /// SaveModifiedToDisk through and false as the last argument.
        /// </summary>
        [Obsolete]
        public ReportIni(ConfigFileTree ConfigFileTree, string FileName, bool SaveModifiedToDisk)
            : base(ConfigFileTree, FileName, SaveModifiedToDisk, false)
        {
            this.Report = new ReportSection(this);
        }

        public ReportIni(ConfigFileTree ConfigFileTree, string FileName)
            : base(ConfigFileTree, false, FileName)
        {
            this.Report = new ReportSection(this);
        }

        /// <summary>
        /// Fascade for the report section.
        /// </summary>
        public class ReportSection
        {
            private ReportIni reportIni;

            /// <summary>
            /// constructor
            /// </summary>
            public ReportSection(ReportIni ReportIni)
            {
                this.reportIni = ReportIni;
            }

            #region general params
 
            public int Count
            {
                get
                {
                    // Unboxes ParamValue straight to int, with no catch as in the products
                    // sections, so a failing lookup or a non-int value throws here.
                    return (int)reportIni.Parameters.GetParameter("Fields", "Count").ParamValue;
                }
                set
                {
                    reportIni.Parameters.SetParamValue("Fields", "Count", value);
                }
            }

            /// <summary>
            /// report collection object for index access
            /// </summary>
            public ReportDescription this[int id]
            {
                get
                {
                    return new ReportDescription(this.reportIni, id);
                }
            }

            /// <summary>
            /// singular report item
            /// </summary>
            public class ReportDescription
            {
                private ReportIni reportIni;
                private int id;

                public ReportDescription(ReportIni ReportIni, int id)
                {
                    this.reportIni = ReportIni;
                    this.id = id;
                }

                private string getParamName(string ParamName, int Id)
                {
                    return String.Format(ParamName, Id);
                }

                /// <summary>
                /// Formats the key with the id, so "{0}.Caption" with 4 becomes "4.Caption",
                /// searches the Fields section, and returns DefaultValue when no parameter is
                /// found.
                /// </summary>
                public object getParam(string ParamName, int Id, object DefaultValue)
                {
                    ParamDef param = this.reportIni.Parameters.GetParameter("Fields", getParamName(ParamName, Id));
                    if (param == null)
                        return DefaultValue;
                    else
                        return param.ParamValue;
                }


                public string Sign
                {
                    get
                    {
                        return (string)this.getParam("{0}.Sign", id, "");
                    }
                }

                public string Caption
                {
                    get
                    {
                        return (string)this.getParam("{0}.Caption", id, "");
                    }
                }

                public int Length
                {
                    get
                    {
                        // Defaults to 12 when the key is missing; a stored value must be a boxed
                        // int for this cast.
                        return (int)this.getParam("{0}.Length", id, 12);
                    }
                }
            }
            #endregion
        }
    }
}
