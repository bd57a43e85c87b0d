/*
 * Wraps a DAT file of scan and export details as a parameter list whose default layout defines
 * every known key: all but one in the Info section, and INT_SENDER in Kuerzel. The InfoSection and
 * KuerzelSection wrappers created in the constructor expose those keys as typed properties that
 * read and write the owner's Parameters directly, so they hold no values of their own. Per-page
 * keys are name templates that PageDescription fills in with a page id, falling back to an empty
 * string when the key is absent.
 */
using System;
using Pelretro.Config;
using System.ComponentModel;


namespace Pelretro.ScanTools
{
	/// <summary>
	/// Das DAT-File
	/// </summary>
	public class DATFileIni : ParamListIni
	{
		#region Parameters handling and ParamList
		/// <summary>
		/// Default layout: string keys start empty and the counters Stapel, Position, LfdNr,
		/// ContinuousCount, DayCount and Count start at 0. Every entry is writable and none has a
		/// value filter.
		/// </summary>
		protected override ParamList getDefaultParamList()
		{
			// The three "{0}." entries are name templates, not literal keys; PageDescription
			// formats them with a page id, e.g. id 3 gives "3.Beleg".
			return new ParamList()
			{
				new ParamDef("Info", "ScanDatum", string.Empty, false, ParamDef.ParamTypes.String, null),
				new ParamDef("Info", "ScanZeit", string.Empty, false, ParamDef.ParamTypes.String, null),
				new ParamDef("Info", "ScanNummer", string.Empty, false, ParamDef.ParamTypes.String, null),
				new ParamDef("Info", "ExportDate", string.Empty, false, ParamDef.ParamTypes.String, null),
				new ParamDef("Info", "ExportTime", string.Empty, false, ParamDef.ParamTypes.String, null),
				new ParamDef("Info", "Form", string.Empty, false, ParamDef.ParamTypes.String, null),
				new ParamDef("Info", "Formname", string.Empty, false, ParamDef.ParamTypes.String, null),
				new ParamDef("Info", "Barcode", string.Empty, false, ParamDef.ParamTypes.String, null),
				new ParamDef("Info", "Datum", string.Empty, false, ParamDef.ParamTypes.String, null),
				new ParamDef("Info", "Zeit", string.Empty, false, ParamDef.ParamTypes.String, null),
				new ParamDef("Info", "StapelBarcode", string.Empty, false, ParamDef.ParamTypes.String, null),
				new ParamDef("Info", "Belegbarcode", string.Empty, false, ParamDef.ParamTypes.String, null),
				new ParamDef("Info", "ScannerID", string.Empty, false, ParamDef.ParamTypes.String, null),
				new ParamDef("Info", "Tabelle", string.Empty, false, ParamDef.ParamTypes.String, null),
				new ParamDef("Info", "SerNo", string.Empty, false, ParamDef.ParamTypes.String, null),
				new ParamDef("Info", "Sign", string.Empty, false, ParamDef.ParamTypes.String, null),
				new ParamDef("Info", "LastForm", string.Empty, false, ParamDef.ParamTypes.String, null),
				new ParamDef("Info", "Priority", string.Empty, false, ParamDef.ParamTypes.String, null),
				new ParamDef("Info", "Stapel", 0, false, ParamDef.ParamTypes.Int32, null),
				new ParamDef("Info", "Position", 0, false, ParamDef.ParamTypes.Int32, null),
				new ParamDef("Info", "LfdNr", 0, false, ParamDef.ParamTypes.Int32, null),
				new ParamDef("Info", "ContinuousCount", 0, false, ParamDef.ParamTypes.Int32, null),
				new ParamDef("Info", "DayCount", 0, false, ParamDef.ParamTypes.Int32, null),
				new ParamDef("Info", "Count", 0, false, ParamDef.ParamTypes.Int32, null),
				new ParamDef("Info", "{0}.Beleg", string.Empty, false, ParamDef.ParamTypes.String, null),
				new ParamDef("Info", "{0}.Auftrag", string.Empty, false, ParamDef.ParamTypes.String, null),
				new ParamDef("Info", "{0}.2DBarcodes", string.Empty, false, ParamDef.ParamTypes.String, null),
				new ParamDef("Kuerzel", "INT_SENDER", string.Empty, false, ParamDef.ParamTypes.String, null),
			};
		}
		#endregion

		#region .ctor
        /// <summary>
        /// The section wrappers are assigned only after the base constructor returns, so Info and
        /// Kuerzel are still null during base construction.
        /// </summary>
        public DATFileIni(ConfigFileTree ConfigFileTree, string FileName)
            : base(ConfigFileTree, false, FileName)
		{
			// Both wrappers keep a reference to this instance, so their properties always act on
			// this file's Parameters.
			Info =  new InfoSection(this);
			Kuerzel = new KuerzelSection(this);
		}
		#endregion

		#region Sections
		/// <summary>
		/// Typed accessors for the Info section. Getters cast the stored value, so a value of
		/// another type (for example text in an int key) raises InvalidCastException. Setters write
		/// straight into the owner's Parameters.
		/// </summary>
		public class InfoSection
		{
			private DATFileIni datFileIni;
			
			/// <summary>
			/// Keeps only a reference to the owner; every property goes back to its Parameters.
			/// </summary>
			public InfoSection(DATFileIni DatFileIni)
			{
				datFileIni = DatFileIni;
			}
			
			#region Fields
			public string ScanDatum
			{
				get
				{
					return (string)datFileIni.Parameters.GetParameter("Info", "ScanDatum").ParamValue;
				}
				set
				{
					datFileIni.Parameters.SetParamValue("Info", "ScanDatum", value);
				}
			}
			
			public string ScanZeit
			{
				get
				{
					return (string)datFileIni.Parameters.GetParameter("Info", "ScanZeit").ParamValue;
				}
				set
				{
					datFileIni.Parameters.SetParamValue("Info", "ScanZeit", value);
				}
			}
			
			public string ScanNummer
			{
				get
				{
					return (string)datFileIni.Parameters.GetParameter("Info", "ScanNummer").ParamValue;
				}
				set
				{
					datFileIni.Parameters.SetParamValue("Info", "ScanNummer", value);
				}
			}

			public string ExportDate
			{
				get {
					return (string)datFileIni.Parameters.GetParameter("Info", "ExportDate").ParamValue;
				}
				set {
					datFileIni.Parameters.SetParamValue("Info", "ExportDate", value);
				}
			}
			
			public string ExportTime
			{
				get {
					return (string)datFileIni.Parameters.GetParameter("Info", "ExportTime").ParamValue;
				}
				set {
					datFileIni.Parameters.SetParamValue("Info", "ExportTime", value);
				}
			}

			// The Form ID value.
			public string Form
			{
				get {
					return (string)datFileIni.Parameters.GetParameter("Info", "Form").ParamValue;
				}
				set {
					datFileIni.Parameters.SetParamValue("Info", "Form", value);
				}
			}

			// The Form caption as entered by the user when it was created.
			public string FormName
			{
				get {
					// The property is FormName, but the key is spelled "Formname".
					return (string)datFileIni.Parameters.GetParameter("Info", "Formname").ParamValue;
				}
				set {
					datFileIni.Parameters.SetParamValue("Info", "Formname", value);
				}
			}

			public string Barcode
			{
				get {
					return (string)datFileIni.Parameters.GetParameter("Info", "Barcode").ParamValue;
				}
				set {
					datFileIni.Parameters.SetParamValue("Info", "Barcode", value);
				}
			}

			// Erkennungs/Scanzeitpunkt
			public string Datum
			{
				get {
					return (string)datFileIni.Parameters.GetParameter("Info", "Datum").ParamValue;
				}
				set {
					datFileIni.Parameters.SetParamValue("Info", "Datum", value);
				}
			}
			
			// Erkennungs/Scanzeitpunkt
			public string Zeit
			{
				get {
					return (string)datFileIni.Parameters.GetParameter("Info", "Zeit").ParamValue;
				}
				set {
					datFileIni.Parameters.SetParamValue("Info", "Zeit", value);
				}
			}

            // Schüttlerstapel im Burstscan. Startet immer bei 0.
            public int Stapel
            {
                get
                {
                    // Stapel, Position, LfdNr, ContinuousCount, DayCount and Count are the only
                    // int keys; the rest are read as strings.
                    return (int)datFileIni.Parameters.GetParameter("Info", "Stapel").ParamValue;
                }
                set
                {
                    datFileIni.Parameters.SetParamValue("Info", "Stapel", value);
                }
            }

            // Stapelbarcode im Burstscan
            public string StapelBarcode
            {
                get {
                    return (string)datFileIni.Parameters.GetParameter("Info", "StapelBarcode").ParamValue;
                }
                set {
                    datFileIni.Parameters.SetParamValue("Info", "StapelBarcode", value);
                }
            }

            // Seitenposition im Schüttler im Burstscan. Startet immer bei 0.
            public int Position {
                get {
                    return (int)datFileIni.Parameters.GetParameter("Info", "Position").ParamValue;
                }
                set {
                    datFileIni.Parameters.SetParamValue("Info", "Position", value);
                }
            }

            public string Belegbarcode
            {
                get {
                    return (string)datFileIni.Parameters.GetParameter("Info", "Belegbarcode").ParamValue;
                }
                set {
                    datFileIni.Parameters.SetParamValue("Info", "Belegbarcode", value);
                }
            }

            public string ScannerID {
                get {
                    return (string)datFileIni.Parameters.GetParameter("Info", "ScannerID").ParamValue;
                }
                set {
                    datFileIni.Parameters.SetParamValue("Info", "ScannerID", value);
                }
            }

            public string Tabelle {
                get {
                    return (string)datFileIni.Parameters.GetParameter("Info", "Tabelle").ParamValue;
                }
                set {
                    datFileIni.Parameters.SetParamValue("Info", "Tabelle", value);
                }
            }

            public int LfdNr {
                get {
                    return (int)datFileIni.Parameters.GetParameter("Info", "LfdNr").ParamValue;
                }
                set {
                    datFileIni.Parameters.SetParamValue("Info", "LfdNr", value);
                }
            }

            public string SerNo {
                get {
                    return (string)datFileIni.Parameters.GetParameter("Info", "SerNo").ParamValue;
                }
                set {
                    datFileIni.Parameters.SetParamValue("Info", "SerNo", value);
                }
            }

            // Anzahl der Seiten eines Stapels
            public int ContinuousCount {
                get {
                    return (int)datFileIni.Parameters.GetParameter("Info", "ContinuousCount").ParamValue;
                }
                set {
                    datFileIni.Parameters.SetParamValue("Info", "ContinuousCount", value);
                }
            }

            // Wieviel Belegstapel zu diesem Scan
            public int DayCount {
                get {
                    return (int)datFileIni.Parameters.GetParameter("Info", "DayCount").ParamValue;
                }
                set {
                    datFileIni.Parameters.SetParamValue("Info", "DayCount", value);
                }
            }

            public string Sign {
                get {
                    return (string)datFileIni.Parameters.GetParameter("Info", "Sign").ParamValue;
                }
                set {
                    datFileIni.Parameters.SetParamValue("Info", "Sign", value);
                }
            }

            public string LastForm {
                get {
                    return (string)datFileIni.Parameters.GetParameter("Info", "LastForm").ParamValue;
                }
                set {
                    datFileIni.Parameters.SetParamValue("Info", "LastForm", value);
                }
            }
            
            public string Priority {
                get {
                    return (string)datFileIni.Parameters.GetParameter("Info", "Priority").ParamValue;
                }
                set {
                    datFileIni.Parameters.SetParamValue("Info", "Priority", value);
                }
            }
			
			public int Count
			{
				get {
					// Read with the same cast as the other int keys; page ids are not checked
					// against it.
					return (int)datFileIni.Parameters.GetParameter ("Info", "Count").ParamValue;
				}
				set {
					datFileIni.Parameters.SetParamValue("Info", "Count", value);
				}
			}
			#endregion
			#region Pagedescription
			/// <summary>
			/// Same as the indexer.
			/// </summary>
			public PageDescription GetPageDescription(int id)
			{
				return this[id];
			}
			
			/// <summary>
			/// Creates a new view on each access and does not check id against Count; an id with no
			/// keys reads as empty strings.
			/// </summary>
			public PageDescription this[int id]
			{
				get {
					return new PageDescription(datFileIni, id);
				}
			}
			 
			/// <summary>
			/// View of one page's keys, bound to an owner and an id.
			/// </summary>
			public class PageDescription
			{
				private int id;
				private DATFileIni datFileIni;
				
				public PageDescription(DATFileIni datFileIni, int id)
				{
					this.datFileIni = datFileIni;
					this.id = id;
				}
										
				/// <summary>
				/// Fills the page id into a name template, e.g. "{0}.Auftrag" with id 7 gives
				/// "7.Auftrag".
				/// </summary>
				private string getParamName(string ParamName, int Id)
				{
					return String.Format(ParamName, Id);
				}
				
				/// <summary>
				/// Looks the formatted name up in Info and returns DefaultValue when GetParameter
				/// yields null. The Id argument lets it read a page other than the one this view
				/// was made for.
				/// </summary>
				public object getParam(string ParamName, int Id, object DefaultValue)
				{
					ParamDef paramDef = datFileIni.Parameters.GetParameter("Info", getParamName(ParamName, Id));
					
					if (paramDef == null)
						return DefaultValue;						
					else
						return paramDef.ParamValue;
				}
				
                // The shortbarcode-Id which can be entered by MAdd.
				public string Beleg
				{
					get {
						// A missing key reads as empty, unlike the Info properties, which have no
						// fallback.
						return (string)getParam("{0}.Beleg", id, string.Empty);
					}
				}
				
				public string Auftrag
				{
					get {
						return (string)getParam("{0}.Auftrag", id, string.Empty);
					}
				}

				public string Barcode2D
				{
					get {
						return (string)getParam("{0}.2DBarcodes", id, string.Empty);
					}
				}
         	}
			#endregion
		}
		
		/// <summary>
		/// Accessor for the Kuerzel section's single key.
		/// </summary>
		public class KuerzelSection
		{
			private DATFileIni datFileIni;
			
			public KuerzelSection(DATFileIni DatFileIni)
			{
				datFileIni = DatFileIni;
			}
			
			// Bedeutung unklar
			public string Applicaton
			{
				get
				{
					// The property Applicaton maps to the key INT_SENDER.
					return (string)datFileIni.Parameters.GetParameter("Kuerzel", "INT_SENDER").ParamValue;
				}
				set
				{
					datFileIni.Parameters.SetParamValue("Kuerzel", "INT_SENDER", value);
				}
			}			
		}		

		/// <summary>
		/// Assigned once in the constructor and bound to this instance.
		/// </summary>
		public InfoSection Info;
		public KuerzelSection Kuerzel;
		#endregion
	}
}
