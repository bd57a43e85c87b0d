/*
 * Provides typed read and write access to values in a ParamList, each addressed by a section name
 * and a key. KVTGUserIni gets its default parameter set from a new KVTGUser and exposes numbered
 * user entries through an indexer. The Section* classes share one ParamList and a section prefix,
 * so each OCR section reads its own "<prefix>DeleteObjects", "<prefix>Frames" and similar
 * sections. SectionOCR falls back to DefaultsIni when a stored value is -1. SectionCorrection
 * merges its settings with DefaultsIni once, in its constructor, and writes the merged values back
 * into the list.
 */
using System;
using Pelretro.Config;
using Pelretro.ScanTools.Parameter;
using static Pelretro.Translation;
using Translations = Pelretro.ScanTools.Parameter.KVTGUser;

namespace Pelretro.ScanTools
{
    /// <summary>
    /// Gives access to the "KVTGUser" section of an ini file; the base class receives the file
    /// location, and the getDefaultParamList override supplies the default parameter set.
    /// </summary>
    public class KVTGUserIni: ParamListIni
    {
        /// <summary>
        /// Assigned once in the constructor; the private setter keeps callers from replacing the
        /// view.
        /// </summary>
        public KVTGUserIni.KVTGUserSection KVTGUsers
        {
            get;
            private set;
        }

        public KVTGUserIni(ConfigFileTree configFileTree, string filename)
            : base(configFileTree, filename)
        {
            // The section only keeps a reference to this object, so its getters read Parameters
            // when they are called, not at construction.
            this.KVTGUsers = new KVTGUserSection(this);
        }

        /// <summary>
        /// Each call builds a new KVTGUser, so every caller gets its own default list and no list
        /// is shared between calls.
        /// </summary>
        protected override ParamList getDefaultParamList()
        {
            KVTGUser kvtgUser = new KVTGUser();
            return kvtgUser.ParamList;
        }

        /// <summary>
        /// Holds no values of its own; every read and write goes straight to the owning ini's
        /// Parameters, so results always match the current list.
        /// </summary>
        public class KVTGUserSection
        {
            private KVTGUserIni kvtgUsersIni;
            public KVTGUserSection(KVTGUserIni Config)
            {
                this.kvtgUsersIni = Config;
            }

            /// <summary>
            /// Stored as key "Count" in section "KVTGUser". Writing it only stores the number; it
            /// does not add or remove the numbered entries.
            /// </summary>
            public int Count
            {
                get { return (int)kvtgUsersIni.Parameters.GetParameter("KVTGUser", "Count").ParamValue; }
                set { kvtgUsersIni.Parameters.SetParamValue("KVTGUser", "Count", value); }
            }

            /// <summary>
            /// Builds a new view on every access and does not check Id against Count. The Id
            /// becomes the key prefix, so Id 2 reads "2.Username", "2.Password" and so on.
            /// </summary>
            public KVTGUserDescription this[int Id]
            {
                get
                {
                    return new KVTGUserDescription(kvtgUsersIni, Id);
                }
            }

            /// <summary>
            /// Each key is built as "&lt;id&gt;.&lt;name&gt;" inside section "KVTGUser"; two views
            /// with the same id read and write the same entries.
            /// </summary>
            public class KVTGUserDescription
            {
                #region Private Felder
                /// <summary>
                /// The number used as the prefix of every key this view builds.
                /// </summary>
                int id;
                private KVTGUserIni kvtgUsersIni;
                #endregion

                public KVTGUserDescription(KVTGUserIni KVTGUsersIni, int Id)
                {
                    id = Id;
                    this.kvtgUsersIni = KVTGUsersIni;
                }

                public Boolean Enabled
                {
                    // For id 3 this reads the key "3.Enable"; the cast to bool assumes the stored
                    // value is boolean.
                    get { return (bool)kvtgUsersIni.Parameters.GetParameter("KVTGUser", String.Format("{0}.Enable", id)).ParamValue; }
                    set { kvtgUsersIni.Parameters.SetParamValue("KVTGUser", String.Format("{0}.Enable", id), value); }
                }

                public string Username
                {
                    get { return (string)kvtgUsersIni.Parameters.GetParameter("KVTGUser", String.Format("{0}.Username", id)).ParamValue; }
                    set { kvtgUsersIni.Parameters.SetParamValue("KVTGUser", String.Format("{0}.Username", id), value); }
                }

                /// <summary>
                /// The value is read and written as given; no transformation takes place here.
                /// </summary>
                public string Password
                {
                    get { return (string)kvtgUsersIni.Parameters.GetParameter("KVTGUser", String.Format("{0}.Password", id)).ParamValue; }
                    set { kvtgUsersIni.Parameters.SetParamValue("KVTGUser", String.Format("{0}.Password", id), value); }
                }

                public string JksPin
                {
                    get { return (string)kvtgUsersIni.Parameters.GetParameter("KVTGUser", String.Format("{0}.JksPin", id)).ParamValue; }
                    set { kvtgUsersIni.Parameters.SetParamValue("KVTGUser", String.Format("{0}.JksPin", id), value); }
                }

                /// <summary>
                /// Maps to the nested key "&lt;id&gt;.CheckCertificate.Enable", not to a flat
                /// "&lt;id&gt;.CheckCertificate".
                /// </summary>
                public Boolean CheckCertificate
                {
                    get { return (bool)kvtgUsersIni.Parameters.GetParameter("KVTGUser", String.Format("{0}.CheckCertificate.Enable", id)).ParamValue; }
                    set { kvtgUsersIni.Parameters.SetParamValue("KVTGUser", String.Format("{0}.CheckCertificate.Enable", id), value); }
                }

                /// <summary>
                /// Stored as an int under "&lt;id&gt;.CheckCertificate.BestBefore", next to the
                /// CheckCertificate flag.
                /// </summary>
                public int CertificateBestBefore
                {
                    get { return (int)kvtgUsersIni.Parameters.GetParameter("KVTGUser", String.Format("{0}.CheckCertificate.BestBefore", id)).ParamValue; }
                    set { kvtgUsersIni.Parameters.SetParamValue("KVTGUser", String.Format("{0}.CheckCertificate.BestBefore", id), value); }
                }
            }
        }
    }

    /// <summary>
    /// Addresses the section "&lt;prefix&gt;DeleteObjects"; OCRFileSection passes
    /// "&lt;section&gt;." as the prefix, so "Field1." yields "Field1.DeleteObjects".
    /// </summary>
    public class SectionDeleteObjects
    {
        #region Private Felder
        private ParamList parameters;
        /// <summary>
        /// Prepended to the fixed section name on every access; the name is not cached.
        /// </summary>
        private string sectionPrefix;
        #endregion
        public SectionDeleteObjects(ParamList Parameters, string SectionPrefix)
        {
            this.parameters = Parameters;
            this.sectionPrefix = SectionPrefix;
        }

        /// <summary>
        /// Every property builds the section name again and reads or writes the value directly, so
        /// changes made through the list are seen at once.
        /// </summary>
        public int MaxPercent
        {
            get { return (int)parameters.GetParameter(sectionPrefix + "DeleteObjects", "MaxPercent").ParamValue; }
            set { parameters.SetParamValue(sectionPrefix + "DeleteObjects", "MaxPercent", value); }
        }

        public int MinWidth
        {
            get { return (int)parameters.GetParameter(sectionPrefix + "DeleteObjects", "MinWidth").ParamValue; }
            set { parameters.SetParamValue(sectionPrefix + "DeleteObjects", "MinWidth", value); }
        }

        public int MinHeight
        {
            get { return (int)parameters.GetParameter(sectionPrefix + "DeleteObjects", "MinHeight").ParamValue; }
            set { parameters.SetParamValue(sectionPrefix + "DeleteObjects", "MinHeight", value); }
        }

        public int SmallerAs
        {
            get { return (int)parameters.GetParameter(sectionPrefix + "DeleteObjects", "SmallerAs").ParamValue; }
            set { parameters.SetParamValue(sectionPrefix + "DeleteObjects", "SmallerAs", value); }
        }

        public int ThinnerAs
        {
            get { return (int)parameters.GetParameter(sectionPrefix + "DeleteObjects", "ThinnerAs").ParamValue; }
            set { parameters.SetParamValue(sectionPrefix + "DeleteObjects", "ThinnerAs", value); }
        }

        public int LowerAs
        {
            get { return (int)parameters.GetParameter(sectionPrefix + "DeleteObjects", "LowerAs").ParamValue; }
            set { parameters.SetParamValue(sectionPrefix + "DeleteObjects", "LowerAs", value); }
        }
    }

    /// <summary>
    /// Uses the same keys as SectionDeleteObjects but the section
    /// "&lt;prefix&gt;DeleteObjectsBeforeRotate", so each pass keeps its own values in the same
    /// ParamList.
    /// </summary>
    public class SectionDeleteObjectsBeforeRotate
    {
        #region Private Felder
        private ParamList parameters;
        private string sectionPrefix;
        #endregion

        public SectionDeleteObjectsBeforeRotate(ParamList Parameters, string SectionPrefix)
        {
            this.parameters = Parameters;
            this.sectionPrefix = SectionPrefix;
        }

        public int MaxPercent
        {
            get { return (int)parameters.GetParameter(sectionPrefix + "DeleteObjectsBeforeRotate", "MaxPercent").ParamValue; }
            set { parameters.SetParamValue(sectionPrefix + "DeleteObjectsBeforeRotate", "MaxPercent", value); }
        }

        public int MinWidth
        {
            get { return (int)parameters.GetParameter(sectionPrefix + "DeleteObjectsBeforeRotate", "MinWidth").ParamValue; }
            set { parameters.SetParamValue(sectionPrefix + "DeleteObjectsBeforeRotate", "MinWidth", value); }
        }

        public int MinHeight
        {
            get { return (int)parameters.GetParameter(sectionPrefix + "DeleteObjectsBeforeRotate", "MinHeight").ParamValue; }
            set { parameters.SetParamValue(sectionPrefix + "DeleteObjectsBeforeRotate", "MinHeight", value); }
        }

        public int SmallerAs
        {
            get { return (int)parameters.GetParameter(sectionPrefix + "DeleteObjectsBeforeRotate", "SmallerAs").ParamValue; }
            set { parameters.SetParamValue(sectionPrefix + "DeleteObjectsBeforeRotate", "SmallerAs", value); }
        }

        public int ThinnerAs
        {
            get { return (int)parameters.GetParameter(sectionPrefix + "DeleteObjectsBeforeRotate", "ThinnerAs").ParamValue; }
            set { parameters.SetParamValue(sectionPrefix + "DeleteObjectsBeforeRotate", "ThinnerAs", value); }
        }

        public int LowerAs
        {
            get { return (int)parameters.GetParameter(sectionPrefix + "DeleteObjectsBeforeRotate", "LowerAs").ParamValue; }
            set { parameters.SetParamValue(sectionPrefix + "DeleteObjectsBeforeRotate", "LowerAs", value); }
        }
    }

    /// <summary>
    /// Addresses the section "&lt;prefix&gt;Frames"; every getter and setter passes straight
    /// through to the shared ParamList.
    /// </summary>
    public class SectionFrames
    {
        #region Private Felder
        private ParamList parameters;
        private string sectionPrefix;
        #endregion

        public SectionFrames(ParamList Parameters, string SectionPrefix)
        {
            this.parameters = Parameters;
            this.sectionPrefix = SectionPrefix;
        }

        public int Threshold
        {
            get { return (int)parameters.GetParameter(sectionPrefix + "Frames", "Threshold").ParamValue; }
            set { parameters.SetParamValue(sectionPrefix + "Frames", "Threshold", value); }
        }

        public int HorzFrame
        {
            get { return (int)parameters.GetParameter(sectionPrefix + "Frames", "HorzFrame").ParamValue; }
            set { parameters.SetParamValue(sectionPrefix + "Frames", "HorzFrame", value); }
        }

        public int VertFrame
        {
            get { return (int)parameters.GetParameter(sectionPrefix + "Frames", "VertFrame").ParamValue; }
            set { parameters.SetParamValue(sectionPrefix + "Frames", "VertFrame", value); }
        }

        public int ReductionX
        {
            get { return (int)parameters.GetParameter(sectionPrefix + "Frames", "ReductionX").ParamValue; }
            set { parameters.SetParamValue(sectionPrefix + "Frames", "ReductionX", value); }
        }

        public int ReductionY
        {
            get { return (int)parameters.GetParameter(sectionPrefix + "Frames", "ReductionY").ParamValue; }
            set { parameters.SetParamValue(sectionPrefix + "Frames", "ReductionY", value); }
        }

        public int MinDX
        {
            get { return (int)parameters.GetParameter(sectionPrefix + "Frames", "MinDX").ParamValue; }
            set { parameters.SetParamValue(sectionPrefix + "Frames", "MinDX", value); }
        }

        public int MinDY
        {
            get { return (int)parameters.GetParameter(sectionPrefix + "Frames", "MinDY").ParamValue; }
            set { parameters.SetParamValue(sectionPrefix + "Frames", "MinDY", value); }
        }

        public int MaxDX
        {
            get { return (int)parameters.GetParameter(sectionPrefix + "Frames", "MaxDX").ParamValue; }
            set { parameters.SetParamValue(sectionPrefix + "Frames", "MaxDX", value); }
        }

        public int MaxDY
        {
            get { return (int)parameters.GetParameter(sectionPrefix + "Frames", "MaxDY").ParamValue; }
            set { parameters.SetParamValue(sectionPrefix + "Frames", "MaxDY", value); }
        }

        public int AddMaxDX
        {
            get { return (int)parameters.GetParameter(sectionPrefix + "Frames", "AddMaxDX").ParamValue; }
            set { parameters.SetParamValue(sectionPrefix + "Frames", "AddMaxDX", value); }
        }

        public int AddMaxDY
        {
            get { return (int)parameters.GetParameter(sectionPrefix + "Frames", "AddMaxDY").ParamValue; }
            set { parameters.SetParamValue(sectionPrefix + "Frames", "AddMaxDY", value); }
        }
    }

    /// <summary>
    /// Each getter treats a stored -1 as "not set" and returns the matching value from
    /// DefaultsIni.OCR instead; setters write the raw value.
    /// </summary>
    public class SectionOCR
    {
        #region Private Felder
        private ParamList parameters;
        /// <summary>
        /// Only used when a stored value is -1, so a section with no -1 entries never reads it.
        /// </summary>
        private DefaultsIni DefaultsIni;
        private string sectionPrefix;
        #endregion

        public SectionOCR(ParamList Parameters, DefaultsIni DefaultsIni, string SectionPrefix)
        {
            this.parameters = Parameters;
            this.DefaultsIni = DefaultsIni;
            this.sectionPrefix = SectionPrefix;
        }

        public int MaxAngle
        {
            get
            {
                // Example: stored 5 returns 5; stored -1 returns DefaultsIni.OCR.MaxAngle. The
                // value is looked up a second time instead of being kept in a local.
                if ((int)parameters.GetParameter(sectionPrefix + "OCR", "MaxAngle").ParamValue != -1)
                    return (int)parameters.GetParameter(sectionPrefix + "OCR", "MaxAngle").ParamValue;
                return this.DefaultsIni.OCR.MaxAngle;
            }
            // Writing -1 turns the fallback back on; any other value, 0 included, is returned as
            // stored.
            set { parameters.SetParamValue(sectionPrefix + "OCR", "MaxAngle", value); }
        }

        public int CharThreshold
        {
            get
            {
                // Same -1 fallback rule as MaxAngle, here with DefaultsIni.OCR.CharThreshold.
                if ((int)parameters.GetParameter(sectionPrefix + "OCR", "CharThreshold").ParamValue != -1)
                    return (int)parameters.GetParameter(sectionPrefix + "OCR", "CharThreshold").ParamValue;
                return this.DefaultsIni.OCR.CharThreshold;
            }
            set { parameters.SetParamValue(sectionPrefix + "OCR", "CharThreshold", value); }
        }

        public int MinDoubleLine
        {
            get
            {
                if ((int)parameters.GetParameter(sectionPrefix + "OCR", "MinDoubleLine").ParamValue != -1)
                    return (int)parameters.GetParameter(sectionPrefix + "OCR", "MinDoubleLine").ParamValue;
                return this.DefaultsIni.OCR.MinDoubleLine;
            }
            set { parameters.SetParamValue(sectionPrefix + "OCR", "MinDoubleLine", value); }
        }

        public int MinTextLineHeight
        {
            get
            {
                // Same -1 fallback rule; the line-height values are each resolved separately, so
                // one can be stored while another falls back.
                if ((int)parameters.GetParameter(sectionPrefix + "OCR", "MinTextLineHeight").ParamValue != -1)
                    return (int)parameters.GetParameter(sectionPrefix + "OCR", "MinTextLineHeight").ParamValue;
                return this.DefaultsIni.OCR.MinTextLineHeight;
            }
            set { parameters.SetParamValue(sectionPrefix + "OCR", "MinTextLineHeight", value); }
        }

        public int MinLineHeight
        {
            get
            {
                if ((int)parameters.GetParameter(sectionPrefix + "OCR", "MinLineHeight").ParamValue != -1)
                    return (int)parameters.GetParameter(sectionPrefix + "OCR", "MinLineHeight").ParamValue;
                return this.DefaultsIni.OCR.MinLineHeight;
            }
            set { parameters.SetParamValue(sectionPrefix + "OCR", "MinLineHeight", value); }
        }

        public int MinSpaceWidth
        {
            get
            {
                // Same -1 fallback rule, using DefaultsIni.OCR.MinSpaceWidth.
                if ((int)parameters.GetParameter(sectionPrefix + "OCR", "MinSpaceWidth").ParamValue != -1)
                    return (int)parameters.GetParameter(sectionPrefix + "OCR", "MinSpaceWidth").ParamValue;
                return this.DefaultsIni.OCR.MinSpaceWidth;

            }
            set { parameters.SetParamValue(sectionPrefix + "OCR", "MinSpaceWidth", value); }
        }
    }

    /// <summary>
    /// Resolves word separation settings and correction pairs once, when it is constructed. Later
    /// changes to the ParamList do not update these properties until a new instance is built.
    /// </summary>
    public class SectionCorrection
    {
        #region Private Felder
        private ParamList parameters;
        private DefaultsIni defaultsIni;
        private string sectionPrefix;
        /// <summary>
        /// True only when "Correction.Type" equals "REPLACE" after ToUpper, so "replace" also
        /// counts; any other text selects merging with the defaults.
        /// </summary>
        private bool correctionTypeReplace;
        #endregion
        /// <summary>
        /// Public and writable, but assigning it later does not write back to the ParamList; only
        /// the constructor does that.
        /// </summary>
        public string WordSeparationChars = "";
        private System.Collections.Generic.List<string> wordSeparationLowerWords = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Filled from the numbered CorrectFrom/CorrectTo entries, with the default pairs added in
        /// merge mode.
        /// </summary>
        private System.Collections.Generic.List<CoreLib.CorrectionStructure> correctionList = new System.Collections.Generic.List<CoreLib.CorrectionStructure>();

        public SectionCorrection(ParamList Parameters, DefaultsIni DefaultsIni, string SectionPrefix)
        {
            this.parameters = Parameters;
            this.defaultsIni = DefaultsIni;
            this.sectionPrefix = SectionPrefix;

            // This has to run before the blocks below, because each of them branches on
            // CorrectionTypeReplace.
            if (((string)parameters.GetParameter(sectionPrefix + "Correction", "Correction.Type").ParamValue).ToUpper() == "REPLACE")
            {
                this.correctionTypeReplace = true;
            }

            // With defaults, the stored values are replaced by or merged with the defaults;
            // without them, the stored values are used unchanged.
            if (defaultsIni != null)
            {
                // An empty stored string means "not set", and the defaults are used.
                if ((string)parameters.GetParameter(sectionPrefix + "Correction", "WordSeparationChars").ParamValue != "")
                {
                    // Replace mode keeps only the file's characters and drops the defaults.
                    if (CorrectionTypeReplace)
                        WordSeparationChars = (string)parameters.GetParameter(sectionPrefix + "Correction", "WordSeparationChars").ParamValue;
                    else
                    {
                        // A value merged by an earlier construction already ends with the defaults.
                        string wsChars = (string)parameters.GetParameter(sectionPrefix + "Correction", "WordSeparationChars").ParamValue;
                        // Example: stored "-/" with defaults " ." gives "-/ ."; after the
                        // write-back, a second construction sees "-/ ." ending in " ." and keeps
                        // it. Ordinal comparison keeps the culture from affecting the match.
                        WordSeparationChars = wsChars.EndsWith(defaultsIni.Correction.WordSeparationChars, System.StringComparison.Ordinal) ? wsChars : wsChars + defaultsIni.Correction.WordSeparationChars;
                    }
                }
                else
                    WordSeparationChars = this.defaultsIni.Correction.WordSeparationChars;

                // An empty stored list is treated like an unset value and falls back to the
                // defaults.
                if (((System.Collections.Generic.List<string>)parameters.GetParameter(sectionPrefix + "Correction", "WordSeparationLowerWords").ParamValue).Count != 0)
                {
                    if (CorrectionTypeReplace)
                        wordSeparationLowerWords = (System.Collections.Generic.List<string>)parameters.GetParameter(sectionPrefix + "Correction", "WordSeparationLowerWords").ParamValue;
                    else
                    {
                        // A copy is made so that AddRange below does not change the list held in
                        // the ParamList.
                        System.Collections.Generic.List<string> wsLowerList = new System.Collections.Generic.List<string>((System.Collections.Generic.List<string>)parameters.GetParameter(sectionPrefix + "Correction", "WordSeparationLowerWords").ParamValue);
                        System.Collections.Generic.List<string> defaultWords = defaultsIni.Correction.WordSeparationLowerWords;
                        // The Count check runs first, because GetRange with a negative start would
                        // throw. Example: ["a","b"] with defaults ["x"] has tail ["b"], so the
                        // result is ["a","b","x"]; on the next build the tail ["x"] matches and
                        // nothing is added.
                        if (wsLowerList.Count < defaultWords.Count || !System.Linq.Enumerable.SequenceEqual(wsLowerList.GetRange(wsLowerList.Count - defaultWords.Count, defaultWords.Count), defaultWords))
                            wsLowerList.AddRange(defaultWords);
                        wordSeparationLowerWords = wsLowerList;
                    }
                }
                else
                    wordSeparationLowerWords = defaultsIni.Correction.WordSeparationLowerWords;
            }
            else
            {
                // With no defaults, the stored values are used even when they are empty.
                WordSeparationChars = (string)parameters.GetParameter(sectionPrefix + "Correction", "WordSeparationChars").ParamValue;
                wordSeparationLowerWords = (System.Collections.Generic.List<string>)parameters.GetParameter(sectionPrefix + "Correction", "WordSeparationLowerWords").ParamValue;
            }

            // The resolved values are written back, so the list now holds the merged values; that
            // is why the suffix checks above are needed to stop the defaults being appended again.
            parameters.SetParamValue(sectionPrefix + "Correction", "WordSeparationChars", WordSeparationChars);
            parameters.SetParamValue(sectionPrefix + "Correction", "WordSeparationLowerWords", wordSeparationLowerWords);

            System.Collections.Generic.List<CoreLib.CorrectionStructure> list = new System.Collections.Generic.List<CoreLib.CorrectionStructure>();
            // Entries are numbered from 1 to Count, with keys such as "1.CorrectFrom" and
            // "1.CorrectTo"; a Count of 0 or less reads no entries.
            int count = (int)parameters.GetParameter(sectionPrefix + "Correction", "Count").ParamValue;
            if (count > 0)
            {
                for (int i = 1; i <= count; i++)
                {
                    // Builds the key "<i>.CorrectFrom", for example "2.CorrectFrom" when i is 2.
                    string from = (string)parameters.GetParameter(sectionPrefix + "Correction", "{0}.CorrectFrom".Replace("{0}", i.ToString())).ParamValue;
                    string to = (string)parameters.GetParameter(sectionPrefix + "Correction", "{0}.CorrectTo".Replace("{0}", i.ToString())).ParamValue;

                    // Empty pieces are dropped, so "O,,o" gives two tokens. Only the first
                    // character of each token and of "to" is used: from "O,o" with to "0" adds
                    // ('O','0') and ('o','0').
                    string[] fromArray = from.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                    // An entry with no source characters or an empty target adds nothing; this
                    // also protects the to[0] access below.
                    if (fromArray.Length != 0 && to != string.Empty)
                    {
                        foreach (string f in fromArray)
                        {
                            list.Add(new CoreLib.CorrectionStructure(f[0], to[0]));
                        }
                    }
                }
            }
            // In merge mode the default pairs are appended after the file's pairs, so the file's
            // pairs come first in the list.
            if (!CorrectionTypeReplace && defaultsIni != null)
                list.AddRange(defaultsIni.Correction.CorrectionList);

            // Assigned at the end, so the property never shows a half-filled list.
            correctionList = list;
        }

        public bool CorrectionTypeReplace
        {
            get { return this.correctionTypeReplace; }
        }

        public System.Collections.Generic.List<string> WordSeparationLowerWords
        {
            get { return this.wordSeparationLowerWords; }
        }

        public System.Collections.Generic.List<CoreLib.CorrectionStructure> CorrectionList
        {
            get { return this.correctionList; }
        }
    }
}
