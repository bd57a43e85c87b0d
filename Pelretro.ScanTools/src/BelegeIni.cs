/*
 * Exposes a form-definition INI file in two ways: as a parameter list and as a 1-based sequence of
 * form descriptions. The list holds one "Forms"/"Count" entry, then one block of per-form settings
 * for each section Form_1 … Form_n. getDefaultParamList builds that layout from the shared
 * Parameter.Belege template, and fillParamList loads the actual values. The indexers and the
 * enumerator hand out lightweight FormDescription views that read Parameters on every property
 * access. The constructor then collects each form's caption and ID into two parallel binding lists
 * for data binding.
 */
namespace Pelretro.ScanTools {
	using System;
	using Pelretro.Config;
	using System.ComponentModel;

	public class BelegeIni : ParamListIni, System.Collections.IEnumerable
    {
        /// <summary>
        /// Field initializers run before the base constructor, so PredefinedForms and
        /// PredefinedFormIDs already exist here. Forms lacking either an ID or a caption are
        /// skipped. Each accepted form appends to both lists, so index i of one matches index i of
        /// the other.
        /// </summary>
        public BelegeIni(ConfigFileTree configFileTree, string filename) : base(configFileTree, filename)
        {
            foreach (FormDescription formIDDescription in this)
            {
                if (!string.IsNullOrEmpty(formIDDescription.FormID) && !string.IsNullOrEmpty(formIDDescription.Caption))
                {
                    PredefinedForms.Add(formIDDescription.Caption);
                    PredefinedFormIDs.Add(formIDDescription.FormID);
                }
            }
        }

        /// <summary>
        /// Fallback returned by the string indexer when no form ID matches. It is assigned only in
        /// getDefaultParamList, so it stays null until that method has run.
        /// </summary>
        private FormDescriptionDefaults defaultFormDescription;

        /// <summary>
        /// Maps a 1-based form number to its section name, e.g. 3 gives "Form_3".
        /// </summary>
        static string getFormSection(int formNumber)
        {
            return string.Format("Form_{0}", formNumber);
        }

		#region Parameters handling
		/// <summary>
		/// Builds the expected layout. Template entry 0 is the form count; template entries 1..n
		/// are per-form settings, copied once per form into that form's section. Example: a count
		/// of 2 and a template of 1 + 5 entries yields 11 parameters: the count, then five in
		/// Form_1 and five in Form_2.
		/// </summary>
		protected override ParamList getDefaultParamList()
		{
            // Created here so the string indexer has a fallback that reads template defaults
            // rather than a loaded form.
            defaultFormDescription = new FormDescriptionDefaults(this);
            ParamList paramListResult = new ParamList();

            int formCount = 0;
			// If reading the count throws, the layout holds only the count entry, with value 0.
			try {
                formCount = Forms_Count;
            } catch {}

			// Entry 0 of the template is the same definition Forms_Count uses to convert the
			// stored count.
			paramListResult.Add(Parameter.Belege.ParamList[0]);
			paramListResult[0].ParamValue = formCount;
			for (int formNumber=1; formNumber<=formCount; formNumber++) {
				string formSection = getFormSection(formNumber);
				for (int i=1; i<Parameter.Belege.ParamList.Count; i++) {
					ParamDef origParamDef = Parameter.Belege.ParamList[i];
					// A new ParamDef is built per form, so each copy carries its own section name
					// and value instead of sharing the template object.
					ParamDef paramDef = new ParamDef(formSection, origParamDef.ParamName,
                                                     origParamDef.DefaultValue,
                                                     origParamDef.ReadOnly, origParamDef.ParamType,
                                                     origParamDef.ValueFilter);
					paramListResult.Add(paramDef);
				}
			};

			return paramListResult;
		}

		/// <summary>
		/// Replaces Parameters with the values read from iniConfig, then blanks any Caption stored
		/// as the literal "unnamed form", so callers see an empty caption instead.
		/// </summary>
		protected override void fillParamList()
		{
			Parameters = new ParamList();
			Parameters.CreateFromIniConfig(iniConfig);

            foreach (ParamDef paramDef in Parameters)
			{
                if (paramDef.ParamName == "Caption" && paramDef.ParamValueString == "unnamed form")
				{
                    paramDef.ParamValue = string.Empty;
				}
			}
        }
		/// <summary>
		/// Alias of Forms_Count, read and written through the same Forms/Count parameter.
		/// </summary>
		public int Count
		{
			get {
				return Forms_Count;
			}
			set {
				Forms_Count = value;
			}
		}

		public int Forms_Count
		{
			get {
				// The stored value is converted using the definition of template entry 0 before
				// the int cast.
				return (int)Parameters.GetParameter("Forms", "Count").GetParamValueFromString(Parameter.Belege.ParamList[0]);
			}
			set {
                Parameters.SetParamValue("Forms", "Count", value);
			}
		}

		/// <summary>
		/// Form numbers are 1-based. Each call returns a new view bound only to the number; it
		/// reads Parameters on every property access and so reflects later changes.
		/// </summary>
		public FormDescription this[int formNumber]
		{
			get {
				if (formNumber < 1 || formNumber > Forms_Count) {
					throw new ArgumentException(string.Format("Index must be in the range 1..{0}", Forms_Count));
				}
                return new FormDescriptionBelegeIni(this, formNumber);
			}
		}

        /// <summary>
        /// Scans the forms in order with a culture-invariant, case-insensitive comparison, so "abc"
        /// matches "ABC". Returns false when the count is 0.
        /// </summary>
        public bool FormDescriptionExists(string formID)
        {
            foreach (Object obj in this)
            {
                if (string.Equals(((FormDescription)obj).FormID, formID, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same matching as FormDescriptionExists, returning the first match. An unknown ID yields
        /// the template-backed defaultFormDescription rather than null.
        /// </summary>
        public FormDescription this[string formID]
        {
            get
            {
                foreach (FormDescription obj in this)
                {
                    if (string.Equals(obj.FormID, formID, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return obj;
                    }
                }
                return defaultFormDescription;
			}
        }
		#endregion

        #region IEnumerable
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        /// <summary>
        /// Walks form numbers 1..Forms_Count and re-reads the count on every step, so a count
        /// change during enumeration moves the end.
        /// </summary>
        public class Enumerator : System.Collections.IEnumerator
		{
            private BelegeIni belegeIni;
			/// <summary>
			/// Starts at 0, before the first form; MoveNext must be called before Current.
			/// </summary>
			private int cursor;

			public Enumerator(BelegeIni belegeIni)
			{
				try {
					this.belegeIni = belegeIni;
				} catch(Exception e) {
					EM_Exception.Rethrow(e);
				}
			}
			
			#region IEnumerator
			void System.Collections.IEnumerator.Reset()
			{
				Reset();
			}
			
			protected void Reset()
			{
				this.cursor = 0;
			}

			bool System.Collections.IEnumerator.MoveNext()
			{
				return MoveNext();
			}

			/// <summary>
			/// The cursor stops one past the last form, so further calls keep returning false.
			/// Example with 2 forms: 0→1 true, 1→2 true, 2→3 false, then it stays at 3 and keeps
			/// returning false.
			/// </summary>
			protected bool MoveNext()
			{
				if (cursor <= belegeIni.Forms_Count) {
					cursor++;
				}
				return cursor <= belegeIni.Forms_Count;
			}

			object System.Collections.IEnumerator.Current
			{
				get
				{
					return Current;
				}
			}

			protected object Current {
				get {
					// Rejects a cursor past the last form. Values inside the range go to the
					// 1-based indexer, which also checks the lower bound.
					if (cursor < 0 || cursor > belegeIni.Forms_Count) {
						throw new InvalidOperationException();
					}
					return (object)belegeIni[cursor];
				}
			}
			#endregion
		}
		#endregion


        #region formdescription classes
        /// <summary>
        /// Typed view over one form's parameters. Each getter asks getParam for a fixed key and
        /// casts the result, so a stored value of another type raises InvalidCastException.
        /// </summary>
        public abstract class FormDescription : FormDescription8
        {
            public string Caption
            {
                get
                {
                    string result = (string)getParam("Caption");
                    // The placeholder caption "unnamed form" is reported as empty, matching the
                    // clean-up in fillParamList.
                    if (result == "unnamed form")
                    {
                        result = string.Empty;
                    }
                    return result;
                }
            }

            public string FormID
            {
                // The form ID is stored under the key "Name".
                get { return (string)getParam("Name"); }
            }

            public int Pages
            {
                get { return (int)getParam("Pages"); }
            }

            public int FormIDPosition
            {
                get { return (int)getParam("FormIDPosition"); }
            }

            public string PageOrder
            {
                get { return (string)getParam("PageOrder"); }
            }

            public bool BarcodeDialogs
            {
                get { return (bool)getParam("BarcodeDialogs"); }
            }

            public bool UseLastBCEnable
            {
                get { return (bool)getParam("UseLastBC.Enable"); }
            }

            public string BarcodeDialogMask
            {
                get { return (string)getParam("Barcode.DialogMask"); }
            }

            public bool PriorityEnable
            {
                get { return (bool)getParam("Priority.Enable"); }
            }

            public int PriorityRank
            {
                get { return (int)getParam("Priority.Rank"); }
            }

            public string ColorToBWIni
            {
                get { return (string)getParam("ColorToBWIni"); }
            }

            public string Rules
            {
                get { return (string)getParam("Rules"); }
            }

            public int ExportFlag
            {
                get 
                { 
                    int result = (int)getParam("ExportFlag");
                    // A stored 0 is reported as -1, so this getter never returns 0.
                    if (result == 0)
                    {
                        result = -1;
                    }
                    return result;
                }
            }

            public string FromFormID
            {
                get { return (string)getParam("FromFormID"); }
            }

            public string ToFormID
            {
                get { return (string)getParam("ToFormID"); }
            }

            public bool SplitOrderEnable
            {
                get { return (bool)getParam("SplitOrder.Enable"); }
            }
        }

        /// <summary>
        /// Live view of one numbered form; it holds the owner and the form number, not the values.
        /// </summary>
        private class FormDescriptionBelegeIni : FormDescription
        {
            private int formNumber;
            private BelegeIni belegeIni;

            public FormDescriptionBelegeIni(BelegeIni belegeIni, int formNumber)
            {
                this.belegeIni = belegeIni;
                this.formNumber = formNumber;
            }

            protected override object getParam(string paramName)
            {
                // Looks the key up in the Form_n section of the owner's current Parameters.
                return  belegeIni.Parameters.GetParameter(BelegeIni.getFormSection(formNumber), paramName).ParamValue;
            }
        }

        /// <summary>
        /// Defaults view returned by the string indexer when a form ID is not found.
        /// </summary>
        private class FormDescriptionDefaults : FormDescription
        {
            private BelegeIni belegeIni;

            public FormDescriptionDefaults(BelegeIni belegeIni)
            {
                this.belegeIni = belegeIni;
            }

            protected override object getParam(string paramName)
            {
                // Looks up the unformatted section name "Form_{0}" in the shared template, so the
                // values are template defaults and do not come from any loaded form.
                return Parameter.Belege.ParamList.GetParameter("Form_{0}", paramName).ParamValue;
            }
        }

        /// <summary>
        /// Base holding the abstract getParam hook and the getters shared by both views; each
        /// derived class decides where the values come from.
        /// </summary>
        public abstract class FormDescription8
        {
            protected abstract object getParam(string paramName);

            public int BarcodeBackSides
            {
                get { return (int)getParam("BarcodeBackSides"); }
            }

            public bool EvaluatePDF417
            {
                get { return (bool)getParam("EvaluatePDF417"); }
            }

            public string Mask
            {
                get { return (string)getParam("Mask"); }
            }

            public bool MultiPDFWriteTiffOnLastExportOnly
            {
                get { return (bool)getParam("MultiPDFWriteTiffOnLastExportOnly"); }
            }

            public int UseLastBarcodeID
            {
                get { return (int)getParam("UseLastBarcodeID"); }
            }

            public bool PDF417HasPriority
            {
                get { return (bool)getParam("PDF417HasPriority"); }
            }
        }
        #endregion

        #region PredefinedForms
        /// <summary>
        /// Parallel lists: entry i of PredefinedForms is the caption of the form whose ID is entry
        /// i of PredefinedFormIDs.
        /// </summary>
        private BindingList<string> predefinedForms = new BindingList<string>();
        private BindingList<string> predefinedFormIDs = new BindingList<string>();

        public BindingList<string> PredefinedForms
        {
            get { return predefinedForms; }
            set { predefinedForms = value; }
        }

        public BindingList<string> PredefinedFormIDs
        {
            get { return predefinedFormIDs; }
            set { predefinedFormIDs = value; }
        }

        /// <summary>
        /// Same filter and paired append as the constructor.
        /// </summary>
        private void add(FormDescription formIDDescription)
        {
            if (!string.IsNullOrEmpty(formIDDescription.FormID) && !string.IsNullOrEmpty(formIDDescription.Caption))
            {
                PredefinedForms.Add(formIDDescription.Caption);
                PredefinedFormIDs.Add(formIDDescription.FormID);
            }
        }
        #endregion
    }
}
