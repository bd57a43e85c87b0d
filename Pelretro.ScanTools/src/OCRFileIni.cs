/*
 * Loads an OCR definition from ini text, normalizes it through the OCRFile parameter set, and
 * builds one OCRFileSection for each section it lists. The constructor re-serializes the filled
 * ParamList and, through its ref parameters, returns the new text and whether it differs from the
 * input. Every OCRFileSection shares that single ParamList and reaches its sub-sections through
 * Section* helpers with the prefix "<section>.". The KVK defaults are written before
 * serialization, so they appear in the returned text. SectionCorrection's write-backs happen
 * later, when the sections are built, so they do not.
 */
using System;
using System.Collections.Generic;
using Pelretro.Config;
using Pelretro.ScanTools.Parameter;
using static Pelretro.Translation;
using Translations = Pelretro.ScanTools.Parameter.OCRFile;

namespace Pelretro.ScanTools
{
    public class OCRFileIni
    {
        public SectionKVKCoordinates KVKCoordinates;
        public SectionLogFile LogFile;

        private string fileName;
        private List<OCRFileSection> ocrFileSectionList;
        private Pelretro.ScanTools.Parameter.OCRFile ocrFile;

        /// <summary>
        /// 254 matches 25.4 mm per inch, so an input in tenths of a millimetre gives pixels.
        /// Integer division truncates: 100 at 300 DPI gives 30000/254 = 118.
        /// </summary>
        private static int ConvertToPix(int MM, int DPI)
        {
            return MM * DPI / 254;
        }

        /// <summary>
        /// Content is both input and output: it is replaced with the normalized text, and Modified
        /// is true only when that text differs from the input.
        /// </summary>
        public OCRFileIni(ref string Content, string FileName, DefaultsIni DefaultsIni, ref Boolean Modified)
        {
            // Reset first, so that a call with unchanged content always reports false.
            Modified = false;

            IniConfig cfg = new IniConfig(false);
            cfg.LoadConfigFromString(Content, true, false, false);
            ocrFile = new Pelretro.ScanTools.Parameter.OCRFile(cfg);
            // Fills the OCRFile parameter list from the loaded ini, giving the typed getters below
            // their values.
            ocrFile.ParamList.FillListWithIni(cfg);

            fileName = FileName;
            // Must come before the serialization below, because this constructor may write default
            // KVK values into the list.
            KVKCoordinates = new SectionKVKCoordinates(ocrFile.ParamList);
            LogFile = new SectionLogFile(ocrFile.ParamList);

            cfg = ocrFile.ParamList.ToIniConfig();
            String tmpContent = cfg.SaveConfigToString();
            // An ordinal string comparison, so any difference, including formatting, marks the
            // content as modified.
            if (tmpContent != Content)
            {
                Content = tmpContent;
                Modified = true;
            }

            // Set before the sections are built; each section copies the value when it is created,
            // so changing DPI later does not reach existing sections.
            this.DPI = 300;
            CreateOCRFileSections(DefaultsIni);
        }

        public int DPI { get; set; }


        public string FileName
        {
            get { return this.fileName; }
        }

        public List<OCRFileSection> OCRFileSectionList
        {
            get { return ocrFileSectionList; }
        }

        /// <summary>
        /// Creates a new list with one entry per name in ocrFile.SectionList, in that order.
        /// </summary>
        private void CreateOCRFileSections(DefaultsIni DefaultsIni)
        {
            ocrFileSectionList = new List<OCRFileSection>();

            foreach (String s in ocrFile.SectionList)
            {
                OCRFileSection ocrFileSection = new OCRFileSection(s, ocrFile, DefaultsIni, this.DPI);
                ocrFileSectionList.Add(ocrFileSection);
            }
        }

        /// <summary>
        /// A view of one named section. All of its getters read the shared ParamList, while the
        /// correction data and the char-length ranges are fixed when it is constructed.
        /// </summary>
        public class OCRFileSection
        {
            #region Private Felder
            private string section;
            private ParamList parameters;
            private string sectionDeleteObjectsBeforeRotate;
            private string sectionDeleteObjects;
            private string sectionMasks;
            private Pelretro.ScanTools.Parameter.TextMasksParameter.SectionTextMasks textMasks;
            private SectionDeleteObjects deleteObjects;
            private SectionDeleteObjectsBeforeRotate deleteObjectsBeforeRotate;
            private SectionFrames frames;
            private SectionOCR ocr;
            private SectionCorrection correction;
            private List<Range> charLengthsList;
            #endregion
            private int dpi = 300;

            public OCRFileSection(String Section, Pelretro.ScanTools.Parameter.OCRFile ocrFile, DefaultsIni DefaultsIni, Int32 DPI)
            {
                this.section = Section;
                // For the section "Field1" this gives "Field1.DeleteObjectsBeforeRotate"; the mask
                // section below becomes "Field1.TextLines".
                this.sectionDeleteObjectsBeforeRotate = String.Format("{0}.{1}", this.section, "DeleteObjectsBeforeRotate");
                this.sectionDeleteObjects = String.Format("{0}.{1}", this.section, "DeleteObjects");
                this.sectionMasks = String.Format("{0}.{1}", this.section, "TextLines");
                this.parameters = ocrFile.ParamList;
                this.dpi = DPI;

                this.textMasks = new Pelretro.ScanTools.Parameter.TextMasksParameter.SectionTextMasks(ocrFile.ParamList, this.sectionMasks);

                // The trailing dot lets the helpers build names such as "Field1.Frames" by simple
                // concatenation.
                String sectionPrefix = String.Format("{0}.", section);
                deleteObjects = new SectionDeleteObjects(ocrFile.ParamList, sectionPrefix);
                deleteObjectsBeforeRotate = new SectionDeleteObjectsBeforeRotate(ocrFile.ParamList, sectionPrefix);
                frames = new SectionFrames(ocrFile.ParamList, sectionPrefix);
                ocr = new SectionOCR(ocrFile.ParamList, DefaultsIni, sectionPrefix);
                // SectionCorrection resolves its values and writes them back into the shared list
                // at this point.
                correction = new SectionCorrection(ocrFile.ParamList, DefaultsIni, sectionPrefix);

                // Computed once from the current CharLength value; changing the parameter later
                // does not rebuild these ranges.
                this.charLengthsList = ocrFile.CreateCharLengths(this.CharLength);
            }

            /// <summary>
            /// These getters are read-only and cast each value directly, so the stored type must
            /// match the cast.
            /// </summary>
            public Int32 Page
            {
                get { return (int)parameters.GetParameter(section, "Page").ParamValue; }
            }

            public String SIGN
            {
                get { return (string)parameters.GetParameter(section, "SIGN").ParamValue; }
            }

            public String Rec
            {
                get { return (string)parameters.GetParameter(section, "Rec").ParamValue; }
            }

            public String ALC
            {
                get { return (string)parameters.GetParameter(section, "ALC").ParamValue; }
            }

            public Int32 X
            {
                get { return (int)parameters.GetParameter(section, "X").ParamValue; }
            }

            public Int32 dX
            {
                get { return (int)parameters.GetParameter(section, "dX").ParamValue; }
            }

            public Int32 Y
            {
                get { return (int)parameters.GetParameter(section, "Y").ParamValue; }
            }

            public Int32 dY
            {
                get { return (int)parameters.GetParameter(section, "dY").ParamValue; }
            }

            public Int32 Rotate
            {
                get { return (int)parameters.GetParameter(section, "Rotate").ParamValue; }
            }

            public Int32 BlackLevel
            {
                get { return (int)parameters.GetParameter(section, "BlackLevel").ParamValue; }
            }

            public Boolean UseKVKCoordinates
            {
                get { return (bool)parameters.GetParameter(section, "UseKVKCoordinates").ParamValue; }
            }

            public Boolean MultiLine
            {
                get { return (bool)parameters.GetParameter(section, "MultiLine").ParamValue; }
            }

            /// <summary>
            /// Reads the dotted key "StartUL.X" inside the section itself, not from a sub-section.
            /// </summary>
            public Int32 StartULX
            {
                get { return (int)parameters.GetParameter(section, "StartUL.X").ParamValue; }
            }

            public Int32 StartULY
            {
                get { return (int)parameters.GetParameter(section, "StartUL.Y").ParamValue; }
            }

            public String CharLength
            {
                get { return (string)parameters.GetParameter(section, "CharLength").ParamValue; }
            }

            public SectionDeleteObjects DeleteObjects
            {
                get { return this.deleteObjects; }
            }

            public SectionDeleteObjectsBeforeRotate DeleteObjectsBeforeRotate
            {
                get { return this.deleteObjectsBeforeRotate; }
            }

            public Pelretro.ScanTools.Parameter.TextMasksParameter.SectionTextMasks TextMasks
            {
                get { return this.textMasks; }
            }

            public SectionFrames Frames
            {
                get { return this.frames; }
            }

            public SectionOCR OCR
            {
                get { return this.ocr; }
            }

            public SectionCorrection Correction
            {
                get { return this.correction; }
            }

            /// <summary>
            /// Returns the same list object as CharLengthsList.
            /// </summary>
            [Obsolete]
            public List<Range> CharLenghsList
            {
                get { return this.charLengthsList; }
            }

            public List<Range> CharLengthsList
            {
                get { return this.charLengthsList; }
            }
        }

        /// <summary>
        /// Reads and writes the global "KVKCoordinates" section, which does not depend on any
        /// section prefix.
        /// </summary>
        public class SectionKVKCoordinates
        {
            private ParamList parameters;

            public SectionKVKCoordinates(ParamList Parameters)
            {
                this.parameters = Parameters;

                // X and Y both being zero counts as "unset", and then all four values are
                // replaced, dX and dY included. If only one of X or Y is zero, for example X=0 and
                // Y=5, every value stays as it is.
                if ((int)parameters.GetParameter("KVKCoordinates", "KVKCorrValX").ParamValue == 0
                   && (int)parameters.GetParameter("KVKCoordinates", "KVKCorrValY").ParamValue == 0)
                {
                    parameters.SetParamValue("KVKCoordinates", "KVKCorrValX", 70);
                    parameters.SetParamValue("KVKCoordinates", "KVKCorrValY", 140);
                    parameters.SetParamValue("KVKCoordinates", "KVKCorrValdX", 120);
                    parameters.SetParamValue("KVKCoordinates", "KVKCorrValdY", 120);
                }
            }

            public int KVKCorrValX
            {
                get { return (int)parameters.GetParameter("KVKCoordinates", "KVKCorrValX").ParamValue; }
                set { parameters.SetParamValue("KVKCoordinates", "KVKCorrValX", value); }
            }

            public int KVKCorrValY
            {
                get { return (int)parameters.GetParameter("KVKCoordinates", "KVKCorrValY").ParamValue; }
                set { parameters.SetParamValue("KVKCoordinates", "KVKCorrValY", value); }
            }

            public int KVKCorrValdX
            {
                get { return (int)parameters.GetParameter("KVKCoordinates", "KVKCorrValdX").ParamValue; }
                set { parameters.SetParamValue("KVKCoordinates", "KVKCorrValdX", value); }
            }

            public int KVKCorrValdY
            {
                get { return (int)parameters.GetParameter("KVKCoordinates", "KVKCorrValdY").ParamValue; }
                set { parameters.SetParamValue("KVKCoordinates", "KVKCorrValdY", value); }
            }
        }

        /// <summary>
        /// Reads and writes the global "LogFile" section of the same ParamList.
        /// </summary>
        public class SectionLogFile
        {
            private ParamList parameters;

            public SectionLogFile(ParamList Parameters)
            {
                this.parameters = Parameters;
            }

            public int DebugLevel
            {
                get { return (int)parameters.GetParameter("LogFile", "DebugLevel").ParamValue; }
                set { parameters.SetParamValue("LogFile", "DebugLevel", value); }
            }
        }
    }
}
