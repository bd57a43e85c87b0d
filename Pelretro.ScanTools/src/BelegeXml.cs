/*
 * Holds form definitions as an in-memory list of plain FormDescription records, saved and loaded
 * as a binary-formatted file, and converts INI form definitions read through BelegeIni into that
 * list. Load has two paths. For an .ini file it maps values property by property through
 * reflection; for any other file it deserializes through a binder that admits only a small set of
 * types. Both paths then call InitializeAfterDeserialize, which ensures the built-in default
 * description is present and rebuilds the paired PredefinedForms and PredefinedFormIDs lists.
 * Lookups by name fall back to the default description, except GetBeleg, which returns null.
 */
namespace Pelretro.ScanTools {
    using System;
    using Pelretro.Config;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Linq;
    using System.ComponentModel;

    /// <summary>
    /// Marked serializable because BinaryFormatter writes the whole object: List, the default
    /// description and both predefined binding lists.
    /// </summary>
    [Serializable]
    public class BelegeXml : IEnumerable<BelegeXml.FormDescription>, ISerializeXml<object>
    {
        /// <summary>
        /// Built-in description with a fixed Name. The string indexer returns it for unknown IDs,
        /// and InitializeAfterDeserialize appends it to List when no entry has its name.
        /// </summary>
        private FormDescription defaultFormDescription;

        public BelegeXml()
        {
            List = new List<BelegeXml.FormDescription>();
            // DefaultFormDescription builds a fresh instance on each read; the temporary receiver
            // is discarded.
            defaultFormDescription = new FormDescription().DefaultFormDescription;
        }

        /// <summary>
        /// When the flag is true, the default description itself (the same instance, not a copy)
        /// becomes the only list entry. The loop then lists it only if its caption is non-empty;
        /// the default's caption is empty, so both predefined lists stay empty.
        /// </summary>
        public BelegeXml(bool AddDefaultFormDescription)
            :this()
        {
            if (AddDefaultFormDescription)
            {
                List.Add(defaultFormDescription);

            }
            foreach (FormDescription formIDDescription in this)
            {
                if (!string.IsNullOrEmpty(formIDDescription.Name) && !string.IsNullOrEmpty(formIDDescription.Caption))
                {
                    PredefinedForms.Add(formIDDescription.Caption);
                    PredefinedFormIDs.Add(formIDDescription.Name);
                }
            }
        }

        /// <summary>
        /// Plain settable record of one form's settings. Field initializers set the values of a new
        /// instance; BinaryFormatter does not run them when restoring an object but writes the
        /// fields from the stream.
        /// </summary>
        [Serializable]
        public class FormDescription
        {
            // Width of "Position:" in elements, illupedit.
            private int formIDPosition;

            // Enable barcode dialogs.
            private int barcodeDialogs;

            // Barcode page back sides.
            private int barcodeBackSides;

            // Enable use last barcode.
            private bool useLastBCEnable;

            // Use last barcode on pte id.
            private int useLastBarcodeID;

            // Barcode priority rank.
            private int priorityRank;
            /// <summary>
            /// These three have no initializer and start false.
            /// </summary>
            private bool evaluatePDF417;
            private bool pDF417HasPriority;
            private bool multiPDFWriteTiffOnLastExportOnly;

            // Caption for this form
            private string caption = "";
            public string Caption
            {
                get { return caption; }
                set { caption = value; }
            }

            // The Form ID
            private string name = string.Empty;
            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            // Number of ausborders pages.
            private int pages = 2;
            public int Pages
            {
                get { return pages; }
                set { pages = value; }
            }

            // Mask for legacy barcode.
            private string mask = string.Empty;
            public string Mask
            {
                get { return mask; }
                set { mask = value; }
            }

            // Width of "Position:" in elements, illupedit.
            public int FormIDPosition
            {
                get { return formIDPosition; }
                set { formIDPosition = value; }
            }

            // Sort order of the pages.
            private string pageOrder = string.Empty;
            public string PageOrder
            {
                get { return pageOrder; }
                set { pageOrder = value; }
            }

            // Enable barcode dialogs.
            public int BarcodeDialogs
            {
                get { return barcodeDialogs; }
                set { barcodeDialogs = value; }
            }

            // Barcode page back sides.
            public int BarcodeBackSides
            {
                get { return barcodeBackSides; }
                set { barcodeBackSides = value; }
            }

            // Barcode mask.
            private string barcodeDialogMask = string.Empty;
            public string BarcodeDialogMask
            {
                get { return barcodeDialogMask; }
                set { barcodeDialogMask = value; }
            }

            // Enable barcode "use last".
            public bool UseLastBCEnable
            {
                get { return useLastBCEnable; }
                set { useLastBCEnable = value; }
            }

            // Use last barcode on page id.
            public int UseLastBarcodeID
            {
                get { return useLastBarcodeID; }
                set { useLastBarcodeID = value; }
            }

            // Barcode priority rank (0..9)
            public int PriorityRank
            {
                get { return priorityRank; }
                set { priorityRank = value; }
            }

            // Barcode priority enabled
            private bool priorityEnable = true;
            public bool PriorityEnable
            {
                get { return priorityEnable; }
                set { priorityEnable = value; }
            }

            // Path to iliul.ini file for color to BW conversions.
            private string colorToBWIni = string.Empty;
            public string ColorToBWIni
            {
                get { return colorToBWIni; }
                set { colorToBWIni = value; }
            }

            // Path to Rules.ini file for operations.
            private string rules = string.Empty;
            public string Rules
            {
                get { return rules; }
                set { rules = value; }
            }

            // Multipage-document-processing = -1, Barcode Mapping = 0..9
            private int exportFlag = -1;
            public int ExportFlag
            {
                get { return exportFlag; }
                set { exportFlag = value; }
            }

            // Barcode applies from this formID.
            private string fromFormID = string.Empty;
            public string FromFormID
            {
                get { return fromFormID; }
                set { fromFormID = value; }
            }

            // Barcode applies to this formID.
            private string toFormID = string.Empty;
            public string ToFormID
            {
                get { return toFormID; }
                set { toFormID = value; }
            }

            // Enable split order on multi order bacrode
            private bool splitOrderEnable = true;
            public bool SplitOrderEnable
            {
                get { return splitOrderEnable; }
                set { splitOrderEnable = value; }
            }

            // EvaluatePDF417 enabled
            public bool EvaluatePDF417
            {
                get { return evaluatePDF417; }
                set { evaluatePDF417 = value; }
            }
            // PDF417HasPriority enabled
            public bool PDF417HasPriority
            {
                get { return pDF417HasPriority; }
                set { pDF417HasPriority = value; }
            }
            // MultiPDFWriteTiffOnLastExportOnly enabled
            public bool MultiPDFWriteTiffOnLastExportOnly
            {
                get { return multiPDFWriteTiffOnLastExportOnly; }
                set { multiPDFWriteTiffOnLastExportOnly = value; }
            }

            /// <summary>
            /// All fields are value types or strings, so the memberwise copy already acts as an
            /// independent copy: changing a property on the clone leaves the original unchanged.
            /// </summary>
            public FormDescription Clone()
            {
                // Shallow copy
                return (FormDescription)this.MemberwiseClone();
            }

            /// <summary>
            /// Returns a new instance on every read, so callers may modify it freely. It differs
            /// from the field initializers only in its fixed Name and in BarcodeBackSides being 1
            /// instead of 0.
            /// </summary>
            public FormDescription DefaultFormDescription
            {
                get
                {
                    return new FormDescription
                    {
                        Caption = string.Empty,
                        Name = "M101014",
                        Pages = 2,
                        Mask = string.Empty,
                        FormIDPosition = 0,
                        PageOrder = string.Empty,
                        BarcodeDialogs = 0,
                        BarcodeBackSides = 1,
                        BarcodeDialogMask = string.Empty,
                        UseLastBCEnable = false,
                        UseLastBarcodeID = 0,
                        PriorityEnable = true,
                        PriorityRank = 0,
                        ColorToBWIni = string.Empty,
                        Rules = string.Empty,
                        ExportFlag = -1,
                        FromFormID = string.Empty,
                        ToFormID = string.Empty,
                        SplitOrderEnable = true,
                        EvaluatePDF417 = false,
                        PDF417HasPriority = false,
                        MultiPDFWriteTiffOnLastExportOnly = false
                    };
                }
            }

            [OnDeserializing]
            private void OnDeserializing(StreamingContext context)
            {
            }
        }

        private class FormDescriptionDefaults : FormDescription
        {
            private BelegeXml belegeIni;

            public FormDescriptionDefaults(BelegeXml belegeIni)
            {
                this.belegeIni = belegeIni;
            }

        }

        // Restricts deserialization to the types this class stores.
        private sealed class BelegeXmlBinder : SerializationBinder
        {
            /// <summary>
            /// Resolves the type name recorded in the stream. Anything outside the allowed set
            /// throws SerializationException, which Deserialize turns into a null result.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !isAllowed(type))
                {
                    throw new SerializationException(string.Format("Type not allowed: {0}", typeName));
                }
                return type;
            }

            /// <summary>
            /// Arrays are judged by their element type. Generics pass only if they are List&lt;&gt;
            /// or BindingList&lt;&gt; with allowed arguments. Anything else must be a primitive,
            /// string, BelegeXml or FormDescription. Example: List&lt;FormDescription&gt; passes,
            /// while Dictionary&lt;string, string&gt; fails on its generic definition.
            /// </summary>
            private static bool isAllowed(Type type)
            {
                if (type.IsArray)
                {
                    return isAllowed(type.GetElementType());
                }
                if (type.IsGenericType)
                {
                    Type definition = type.GetGenericTypeDefinition();
                    return (definition == typeof(List<>) || definition == typeof(BindingList<>))
                        && type.GetGenericArguments().All(isAllowed);
                }
                return type.IsPrimitive || type == typeof(string)
                    || type == typeof(BelegeXml) || type == typeof(BelegeXml.FormDescription);
            }
        }

        /// <summary>
        /// Returns a new stream rewound to position 0, so it can be read or copied straight away;
        /// the caller owns and disposes it. Any serialization failure returns null instead.
        /// </summary>
        public Stream Serialize()
        {
            MemoryStream memoryStream = new MemoryStream();

            try
            {
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                binaryFormatter.Serialize(memoryStream, this);
                memoryStream.Position = 0;
            }
            catch (Exception)
            {
                memoryStream.Dispose();
                return null;
            }

            return memoryStream;
        }

        /// <summary>
        /// Does not touch this object; it returns the deserialized graph. Any failure, including a
        /// rejected type or a stream that does not hold a BelegeXml, yields null.
        /// </summary>
        public BelegeXml Deserialize(Stream BinaryStream)
        {
            try
            {
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                binaryFormatter.Binder = new BelegeXmlBinder();

                return (BelegeXml)binaryFormatter.Deserialize(BinaryStream);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Serializes this object, writes it through the other overload and disposes the stream
        /// afterwards.
        /// </summary>
        public bool Save(string Filename)
        {
            Stream stream = Serialize();

            bool result = this.Save(Filename, stream);

            stream.Dispose();

            return result;
        }

        /// <summary>
        /// Copies from the stream's current position, which is why Serialize rewinds to 0.
        /// FileMode.Create replaces an existing file, and any I/O error returns false.
        /// </summary>
        public bool Save(string Filename, Stream BinaryStream)
        {
            try
            {
                using (FileStream fileStream = new FileStream(Filename, FileMode.Create, FileAccess.Write))
                {
                    BinaryStream.CopyTo(fileStream);
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false when the file cannot be opened or parsed; on those failures the current
        /// List is left unchanged.
        /// </summary>
        public bool Load(string FileName)
        {
            // Load converted from beleg.ini file?
            if (Path.GetExtension(FileName).Equals(".ini", StringComparison.OrdinalIgnoreCase))
            {
                BelegeIni belegeIni = null;
                try
                {
                    // The file's directory is used as the config tree root, with only *.ini files
                    // matched.
                    belegeIni = new BelegeIni(new ConfigFileTree(Path.GetDirectoryName(FileName),
                        string.Empty, false, new List<string> { "*.ini" }, false, false), FileName);
                }
                catch (Exception)
                {
                    // File not found or other file handling exception
                    return false;
                }

                // Existing entries are dropped before conversion, so the result holds only the INI
                // forms plus the default added afterwards.
                this.List.Clear();

                // Only FormatException is caught inside this loop, so any other error while
                // reading a form leaves Load after List has already been cleared.
                foreach(BelegeIni.FormDescription formDescriptionIni in belegeIni)
                {
                    BelegeXml.FormDescription formDescriptionBelegeXml = new FormDescription();

                    // Properties are matched by name, case-insensitively, between the INI view
                    // (including those inherited from FormDescription8) and the new record. INI
                    // properties with no counterpart are ignored, apart from FormID.
                    List<System.Reflection.PropertyInfo> listPropertyInfoBelegeXml = formDescriptionBelegeXml.GetType().GetProperties().ToList();

                    foreach (System.Reflection.PropertyInfo propertyInfoIni in formDescriptionIni.GetType().GetProperties())
                    {
                        System.Reflection.PropertyInfo propertyInfoBelegeXml = listPropertyInfoBelegeXml.Find(x => x.Name.Equals(propertyInfoIni.Name, StringComparison.OrdinalIgnoreCase));

                        if (propertyInfoBelegeXml != null)
                        {
                            try
                            {
                                // Some of the properties are stored as int within the ini file but return a bool value where they are read.
                                // Use conversion if needed.
                                if (propertyInfoIni.PropertyType == typeof(int) && propertyInfoBelegeXml.PropertyType == typeof(bool))
                                {
                                    // Convert.ToBoolean maps any non-zero int to true and 0 to
                                    // false.
                                    propertyInfoBelegeXml.SetValue(formDescriptionBelegeXml, Convert.ToBoolean(propertyInfoIni.GetValue(formDescriptionIni)));
                                }
                                else if (propertyInfoIni.PropertyType == typeof(bool) && propertyInfoBelegeXml.PropertyType == typeof(int))
                                {
                                    // Convert.ToInt32 maps true to 1 and false to 0.
                                    // BarcodeDialogs, a bool in the INI view and an int here,
                                    // takes this path.
                                    propertyInfoBelegeXml.SetValue(formDescriptionBelegeXml, Convert.ToInt32(propertyInfoIni.GetValue(formDescriptionIni)));
                                }
                                else
                                {
                                    propertyInfoBelegeXml.SetValue(formDescriptionBelegeXml, propertyInfoIni.GetValue(formDescriptionIni));
                                }
                            }
                            catch (FormatException)
                            {
                                propertyInfoBelegeXml.SetValue(formDescriptionBelegeXml, Convert.ToInt32(propertyInfoIni.GetValue(formDescriptionIni)));
                            }
                        }
                        else
                        {
                            try
                            {
                                // Put "FormID" also into "Name" while also accepting the old "FormID".
                                if (propertyInfoIni.Name.Equals("FormID", StringComparison.OrdinalIgnoreCase))
                                {
                                    // The INI view exposes the ID as FormID while the record calls
                                    // it Name, so the value is copied across here.
                                    System.Reflection.PropertyInfo pniName = listPropertyInfoBelegeXml.Find(x => x.Name.Equals("Name", StringComparison.OrdinalIgnoreCase));

                                    if (pniName != null)
                                    {
                                        pniName.SetValue(formDescriptionBelegeXml, propertyInfoIni.GetValue(formDescriptionIni));
                                    }
                                }
                            }
                            catch (FormatException)
                            {
                                propertyInfoBelegeXml.SetValue(formDescriptionBelegeXml, Convert.ToInt32(propertyInfoIni.GetValue(formDescriptionIni)));
                            }
                        }
                    }

                    // Appended in INI form order, without a duplicate check.
                    Add(formDescriptionBelegeXml);
                }

                // Adds the default description if no converted form shares its name, and rebuilds
                // the predefined lists.
                this.InitializeAfterDeserialize(null);
            }
            else
            {
                MemoryStream memoryStream = null;

                try
                {
                    // The whole file is read into memory, so the file handle is closed before
                    // deserialization starts.
                    memoryStream = new MemoryStream(File.ReadAllBytes(FileName));

                    BelegeXml belegeXml = new BelegeXml();

                    // A null result makes the List access below throw; the catch turns that into
                    // false before this List is touched.
                    belegeXml = Deserialize(memoryStream);

                    memoryStream.Dispose();

                    // Only the loaded forms are taken over. This object keeps its own default
                    // description, and its predefined lists are rebuilt below rather than copied.
                    List<FormDescription> loadedList = belegeXml.List;
                    this.List.Clear();
                    this.List.AddRange(loadedList);

                    this.InitializeAfterDeserialize(null);
                }
                catch (Exception)
                {
                    if (memoryStream != null)
                    {
                        memoryStream.Dispose();
                    }
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Each form is copied with FormDescription.Clone and the predefined lists are copied entry
        /// by entry, so edits to the clone never reach this object. When the default description is
        /// also a list entry, the clone holds two separate copies of it.
        /// </summary>
        public BelegeXml Clone()
        {
            // Deep copy
            BelegeXml belegeXmlClone = new BelegeXml();

            belegeXmlClone.defaultFormDescription = this.defaultFormDescription.Clone();

            foreach (BelegeXml.FormDescription formDescription in this.List)
            {
                belegeXmlClone.List.Add(formDescription.Clone());
            }

            foreach (string formID in this.predefinedFormIDs)
            {
                belegeXmlClone.predefinedFormIDs.Add(formID);
            }

            foreach (string formName in this.predefinedForms)
            {
                belegeXmlClone.predefinedForms.Add(formName);
            }

            return belegeXmlClone;
        }

        /// <summary>
        /// Can be called repeatedly: the default is appended only when missing, and the predefined
        /// lists are cleared before refilling.
        /// </summary>
        public void InitializeAfterDeserialize(object obj)
        {
            // Add the default form description if not in the list.
            if (this.List.FindIndex(x => x.Name.Equals(this.defaultFormDescription.Name,
                StringComparison.OrdinalIgnoreCase)) == -1)
            {
                // Appends the same instance the indexer returns as its fallback, so an edit made
                // through either one shows in the other.
                this.List.Add(this.defaultFormDescription);
            }

            // Cleared first so a second call does not duplicate entries.
            PredefinedForms.Clear();
            PredefinedFormIDs.Clear();

            foreach (FormDescription formDescription in this)
            {
                // Make the name and caption available via predefinedForms and predefinedFormIDs.
                if (!string.IsNullOrEmpty(formDescription.Name) && !string.IsNullOrEmpty(formDescription.Caption)
                    && !string.Equals(formDescription.Caption, "unnamed form"))
                {
                    // Unlike the constructor, this also excludes a caption of "unnamed form". The
                    // pairs stay aligned because both lists grow together.
                    PredefinedForms.Add(formDescription.Caption);
                    PredefinedFormIDs.Add(formDescription.Name);
                }
            }
        }

        #region "Properties"
        /// <summary>
        /// Only the constructor assigns the list instance; callers can still add to or clear its
        /// contents.
        /// </summary>
        public List<FormDescription> List
        {
            get; private set;
        }
        #endregion

        #region "GetBeleg"
        /// <summary>
        /// Ordinal, case-insensitive match. Returns null when nothing matches, unlike the string
        /// indexer.
        /// </summary>
        public FormDescription GetBeleg(string Name)
        {
            return List.Find(x => string.Equals(x.Name, Name, System.StringComparison.OrdinalIgnoreCase));
        }
        #endregion

        #region "Add"
        /// <summary>
        /// Appends without checking for an existing name and without updating the predefined lists.
        /// </summary>
        public void Add(FormDescription FormDescription)
        {
            this.List.Add(FormDescription);
        }
        #endregion

        #region IEnumerable
        /// <summary>
        /// Iterates List directly, so changing List during iteration makes the List enumerator
        /// throw InvalidOperationException.
        /// </summary>
        public IEnumerator<FormDescription> GetEnumerator()
        {
            foreach (FormDescription formDescription in List)
            {
                yield return formDescription;
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion

        #region "PredefinedForms"
        /// <summary>
        /// Uses a culture-invariant, case-insensitive comparison, unlike GetBeleg's ordinal one,
        /// and falls back to defaultFormDescription instead of null.
        /// </summary>
        public FormDescription this[string FormID]
        {
            get
            {
                foreach (BelegeXml.FormDescription obj in this)
                {
                    if (string.Equals(obj.Name, FormID, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return obj;
                    }
                }

                return defaultFormDescription;
            }
        }

        /// <summary>
        /// Parallel lists: the caption at index i belongs to the form name at index i.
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
        /// Adds the description to List and to both predefined lists, but only when its name and
        /// caption are both non-empty; otherwise nothing is added anywhere.
        /// </summary>
        private void add(FormDescription formIDDescription)
        {
            if (!string.IsNullOrEmpty(formIDDescription.Name) && !string.IsNullOrEmpty(formIDDescription.Caption))
            {
                this.Add(formIDDescription);

                PredefinedForms.Add(formIDDescription.Caption);
                PredefinedFormIDs.Add(formIDDescription.Name);
            }
        }
        #endregion
    }
}
