using System;
using System.Collections.Generic;
using System.Linq;
using Pelretro.Config;

namespace Pelretro.ScanTools.Parameter
{
    /// <summary>
    /// The keys of an OCR file: KVKCoordinates, LogFile, and for each field section of the file
    /// (a section without a '.' in its name) the field's keys and its sub-sections
    /// &lt;field&gt;.DeleteObjects, .DeleteObjectsBeforeRotate, .Frames, .OCR and .Correction.
    /// -1 in the OCR sub-section means "take the value of Defaults.ini".
    /// </summary>
    public class OCRFile
    {
        private static readonly string[] generalSections = { "KVKCoordinates", "LogFile" };

        public ParamList ParamList { get; private set; }
        public List<string> SectionList { get; private set; }

        public OCRFile(IniConfig Config)
        {
            SectionList = Config.GetSections()
                .Where(s => s.Length > 0 && s.IndexOf('.') < 0 && !generalSections.Contains(s, StringComparer.OrdinalIgnoreCase))
                .ToList();

            ParamList = new ParamList()
            {
                new ParamDef("KVKCoordinates", "KVKCorrValX", 0, false, ParamDef.ParamTypes.Int32, null),
                new ParamDef("KVKCoordinates", "KVKCorrValY", 0, false, ParamDef.ParamTypes.Int32, null),
                new ParamDef("KVKCoordinates", "KVKCorrValdX", 0, false, ParamDef.ParamTypes.Int32, null),
                new ParamDef("KVKCoordinates", "KVKCorrValdY", 0, false, ParamDef.ParamTypes.Int32, null),
                new ParamDef("LogFile", "DebugLevel", 0, false, ParamDef.ParamTypes.Int32, null),
            };
            foreach (string field in SectionList)
                addField(field);
        }

        private void addField(string field)
        {
            foreach (string name in new[] { "SIGN", "Rec", "ALC", "CharLength" })
                ParamList.Add(new ParamDef(field, name, string.Empty, false, ParamDef.ParamTypes.String, null));
            foreach (string name in new[] { "Page", "X", "dX", "Y", "dY", "Rotate", "BlackLevel", "StartUL.X", "StartUL.Y" })
                ParamList.Add(new ParamDef(field, name, 0, false, ParamDef.ParamTypes.Int32, null));
            foreach (string name in new[] { "UseKVKCoordinates", "MultiLine" })
                ParamList.Add(new ParamDef(field, name, false, false, ParamDef.ParamTypes.Boolean, null));

            foreach (string section in new[] { "DeleteObjects", "DeleteObjectsBeforeRotate" })
                foreach (string name in new[] { "MaxPercent", "MinWidth", "MinHeight", "SmallerAs", "ThinnerAs", "LowerAs" })
                    ParamList.Add(new ParamDef(field + "." + section, name, 0, false, ParamDef.ParamTypes.Int32, null));
            foreach (string name in new[] { "Threshold", "HorzFrame", "VertFrame", "ReductionX", "ReductionY", "MinDX", "MinDY", "MaxDX", "MaxDY", "AddMaxDX", "AddMaxDY" })
                ParamList.Add(new ParamDef(field + ".Frames", name, 0, false, ParamDef.ParamTypes.Int32, null));
            foreach (string name in new[] { "MaxAngle", "CharThreshold", "MinDoubleLine", "MinLineHeight", "MinSpaceWidth", "MinTextLineHeight" })
                ParamList.Add(new ParamDef(field + ".OCR", name, -1, false, ParamDef.ParamTypes.Int32, null));
            ParamList.Add(new ParamDef(field + ".Correction", "Correction.Type", string.Empty, false, ParamDef.ParamTypes.String, null));
            ParamList.Add(new ParamDef(field + ".Correction", "WordSeparationChars", string.Empty, false, ParamDef.ParamTypes.String, null));
            ParamList.Add(new ParamDef(field + ".Correction", "WordSeparationLowerWords", new List<string>(), false, ParamDef.ParamTypes.StringList, null));
            ParamList.Add(new ParamDef(field + ".Correction", "Count", 0, false, ParamDef.ParamTypes.Int32, null));
            ParamList.Add(new ParamDef(field + ".Correction", "{0}.CorrectFrom", string.Empty, false, ParamDef.ParamTypes.String, null));
            ParamList.Add(new ParamDef(field + ".Correction", "{0}.CorrectTo", string.Empty, false, ParamDef.ParamTypes.String, null));
        }

        /// <summary>
        /// The character counts a field allows, from a list such as "3,5-7": each entry a range
        /// (a single number is a range of one).
        /// </summary>
        public List<Range> CreateCharLengths(string CharLength)
        {
            List<Range> ranges = new List<Range>();
            foreach (string part in (CharLength ?? string.Empty).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] bounds = part.Split('-');
                int start, end;
                if (!int.TryParse(bounds[0].Trim(), out start))
                    continue;
                if (bounds.Length < 2 || !int.TryParse(bounds[1].Trim(), out end))
                    end = start;
                ranges.Add(new Range() { Start = start, End = end });
            }
            return ranges;
        }
    }
}
