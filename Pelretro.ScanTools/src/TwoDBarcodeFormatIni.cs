/*
 * Reads two-dimensional barcode layouts from an INI text, one section per layout, into a list of
 * BarcodeFormat objects. Create parses the text, and BarcodeFormatIniParams declares the known
 * keys for every section, merges the INI values into that ParamList and then calls CreateList,
 * which turns each section's values into one BarcodeFormat. The sections array and formatParam are
 * the state the two private methods share, so CreateList relies on the declaration pass having run
 * first. When the regenerated INI text differs from the parsed one, the parse reports a change and
 * FormatConfig's text is stored back into the ConfigFile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Pelretro.Config;

namespace Pelretro.ScanTools
{
   public class TwoDBarcodeFormatIni
   {
      #region public constants

      public const string IniName = "2DBarcodeFormat.ini";

      public const string sSetUntilEnd = "<SETUNTILEND>";
      public const string sSetForAllFields = "<SETFORALLFIELDS>";
      public const string sSetForAllSubFields = "<SETFORALLSUBFIELDS>";

      #endregion public constants


      #region public fields

      /// <summary>
      /// Filled by CreateList in section order, one entry per INI section.
      /// </summary>
      public readonly List<BarcodeFormat> BarcodeFormats = new List<BarcodeFormat>();

      #endregion public fields

      #region private fields

      /// <summary>
      /// Holds the declared keys of all sections after the INI values are merged in; CreateList
      /// reads every value from here.
      /// </summary>
      private ParamList formatParam;
      /// <summary>
      /// Section names in the order the INI returned them; CreateList iterates them in this order.
      /// </summary>
      private string[] sections;

      #endregion private fields


      #region public methods

      public void Create(ConfigFile configFile)
      {
         string sOldContent = configFile.GetString();

         var FormatConfig = new Pelretro.Config.IniConfig(false);
         FormatConfig.LoadConfigFromString(sOldContent, true, false, false);

         bool ContentModified;
         // ContentModified is true only when the regenerated text differs from the loaded one, so
         // an unchanged file is not rewritten.
         BarcodeFormatIniParams(ref FormatConfig, out ContentModified);

         if (ContentModified)
         {
            configFile.SetString(FormatConfig.SaveConfigToString());
         }
      }
      #endregion public methods

      #region private methods

      private void BarcodeFormatIniParams(ref Config.IniConfig FormatConfig, out bool ContentModified)
      {
         ContentModified = false;

         // Snapshot of the text before the keys are declared and merged, used for the change test
         // at the end.
         string sOldFormatConfig = FormatConfig.SaveConfigToString();

         sections = FormatConfig.GetSections();
         List<string> formatList = sections.ToList();

         this.formatParam = new ParamList();
         for (int i = 0; i < formatList.Count; i++)
         {
            string sectionName = formatList[i].Trim();
            // Each section gets the same thirteen keys, each with a value and a ParamTypes type,
            // so every section has an entry for all of them even if its INI text lacks some, e.g.
            // RowSeparator "@", FieldSeparator "|", SubFieldSeparator "^".
            this.formatParam.Add(new ParamDef(sectionName, "RowSeparator", "@", false, ParamDef.ParamTypes.String, null));
            this.formatParam.Add(new ParamDef(sectionName, "FieldSeparator", "|", false, ParamDef.ParamTypes.String, null));
            this.formatParam.Add(new ParamDef(sectionName, "SubFieldSeparator", "^", false, ParamDef.ParamTypes.String, null));
            this.formatParam.Add(new ParamDef(sectionName, "Key", "", false, ParamDef.ParamTypes.String, null));
            this.formatParam.Add(new ParamDef(sectionName, "DeleteKey", true, false, ParamDef.ParamTypes.Boolean, null));
            this.formatParam.Add(new ParamDef(sectionName, "Rows", 0, false, ParamDef.ParamTypes.Int32, null));
            this.formatParam.Add(new ParamDef(sectionName, "BarcodeHasPriority", false, false, ParamDef.ParamTypes.Boolean, null));
            this.formatParam.Add(new ParamDef(sectionName, "MandatoryFields", "", false, ParamDef.ParamTypes.String, null));
            this.formatParam.Add(new ParamDef(sectionName, "Standards", "", false, ParamDef.ParamTypes.String, null));
            this.formatParam.Add(new ParamDef(sectionName, "ConcateTags", "", false, ParamDef.ParamTypes.String, null));
            this.formatParam.Add(new ParamDef(sectionName, "RemoveCRLFAtEnd", false, false, ParamDef.ParamTypes.Boolean, null));
            this.formatParam.Add(new ParamDef(sectionName, "AnalysisTag", "8410_10A", false, ParamDef.ParamTypes.String, null));
            this.formatParam.Add(new ParamDef(sectionName, "ReplaceCRAndLF", false, false, ParamDef.ParamTypes.Boolean, null));

            // Rows is read from the raw INI (0 if absent) to know how many numbered row keys to
            // declare; Rows=2 declares 1.Key, 1.Tags, 2.Key and 2.Tags.
            var rows = FormatConfig.GetInt32ParamValue(sectionName, "Rows", 0);
            for (int j = 1; j <= rows; j++)
            {
               this.formatParam.Add(new ParamDef(sectionName, j + ".Key", "", false, ParamDef.ParamTypes.String, null));
               this.formatParam.Add(new ParamDef(sectionName, j + ".Tags", "", false, ParamDef.ParamTypes.String, null));
            }
         }

         // Merges the values present in the INI into the declared entries; CreateList only looks
         // up keys declared above.
         this.formatParam.FillListWithIni(FormatConfig);

         // The regenerated config is handed back to Create and compared with the snapshot below.
         FormatConfig = this.formatParam.ToIniConfig();

         // Must run after FillListWithIni, since it reads every value from formatParam.
         this.CreateList();

         if (FormatConfig.SaveConfigToString() != sOldFormatConfig)
         {
            ContentModified = true;
         }
      }

      private void CreateList()
      {
         for (int i = 0; i < this.sections.Length; i++)
         {
            var barcodeFormat = new BarcodeFormat();
            barcodeFormat.SectionName = this.sections[i];
            barcodeFormat.RowSeparator = (string)this.formatParam.GetParameter(this.sections[i], "RowSeparator").ParamValue;
            // A literal <TAB> in any letter case becomes a tab character, e.g. "<tab>" as
            // FieldSeparator yields "\t"; only the three separators and Key get this replacement.
            barcodeFormat.RowSeparator = barcodeFormat.RowSeparator.ReplaceCaseInsensitive("<TAB>", "\t");
            barcodeFormat.FieldSeparator = (string)this.formatParam.GetParameter(this.sections[i], "FieldSeparator").ParamValue;
            barcodeFormat.FieldSeparator = barcodeFormat.FieldSeparator.ReplaceCaseInsensitive("<TAB>", "\t");
            barcodeFormat.SubFieldSeparator = (string)this.formatParam.GetParameter(this.sections[i], "SubFieldSeparator").ParamValue;
            barcodeFormat.SubFieldSeparator = barcodeFormat.SubFieldSeparator.ReplaceCaseInsensitive("<TAB>", "\t");
            barcodeFormat.Key = (string)this.formatParam.GetParameter(this.sections[i], "Key").ParamValue;
            barcodeFormat.Key = barcodeFormat.Key.ReplaceCaseInsensitive("<TAB>", "\t");
            barcodeFormat.DeleteKey = (bool)this.formatParam.GetParameter(this.sections[i], "DeleteKey").ParamValue;
            barcodeFormat.Rows = (int)this.formatParam.GetParameter(this.sections[i], "Rows").ParamValue;
            barcodeFormat.BarcodeHasPriority = (bool)this.formatParam.GetParameter(this.sections[i], "BarcodeHasPriority").ParamValue;
            barcodeFormat.MandatoryFields = (string)this.formatParam.GetParameter(this.sections[i], "MandatoryFields").ParamValue;

            string standards = (string)this.formatParam.GetParameter(this.sections[i], "Standards").ParamValue;
            // Split on '|' always yields at least one item, so an empty Standards value becomes a
            // list with one empty string, while "A|B" becomes ["A","B"]; ConcateTags is split the
            // same way.
            barcodeFormat.Standards = standards.Split('|').ToList();

            string concateTags = (string)this.formatParam.GetParameter(this.sections[i], "ConcateTags").ParamValue;
            barcodeFormat.ConcateTags = concateTags.Split('|').ToList();

            barcodeFormat.RemoveCRLFAtEnd = (bool)this.formatParam.GetParameter(this.sections[i], "RemoveCRLFAtEnd").ParamValue;
            barcodeFormat.AnalysisTag = (string)this.formatParam.GetParameter(this.sections[i], "AnalysisTag").ParamValue;
            barcodeFormat.ReplaceCRAndLF = (bool)this.formatParam.GetParameter(this.sections[i], "ReplaceCRAndLF").ParamValue;

            barcodeFormat.Keys = new List<string>();
            barcodeFormat.Tags = new List<List<List<string>>>();

            // Uses the merged Rows value; Keys[j-1] and Tags[j-1] belong to row j.
            for (int j = 1; j <= barcodeFormat.Rows; j++)
            {
               barcodeFormat.Keys.Add((string)this.formatParam.GetParameter(this.sections[i], j + ".Key").ParamValue);
               string s_tags = (string)this.formatParam.GetParameter(this.sections[i], j + ".Tags").ParamValue;
               var listOfActTags = new List<List<string>>();
               // Each row's Tags value splits into fields on a fixed '|' and each field into
               // subfields on a fixed '^', not on the section's separators: "A^B|C" becomes
               // [["A","B"],["C"]].
               foreach (var element in s_tags.Split('|').ToList())
               {
                  List<string> sublist = element.Split('^').ToList();
                  listOfActTags.Add(sublist);
               }
               barcodeFormat.Tags.Add(listOfActTags);
            }

            BarcodeFormats.Add(barcodeFormat);
         }
      }

      #endregion private methods


      #region inner classes

      public class BarcodeFormat
      {
         public string SectionName { get; set; }

         public string RowSeparator { get; set; }

         public string FieldSeparator { get; set; }

         public string SubFieldSeparator { get; set; }

         public string Key { get; set; }

         public bool DeleteKey { get; set; }

         public int Rows { get; set; }

         public bool BarcodeHasPriority { get; set; }

         public string MandatoryFields { get; set; }

         public List<string> Standards { get; set; }

         public List<string> ConcateTags { get; set; }

         public bool RemoveCRLFAtEnd { get; set; }

         public string AnalysisTag { get; set; }

         public bool ReplaceCRAndLF { get; set; }

         public List<string> Keys { get; set; }

         /// <summary>
         /// Indexed as Tags[row-1][field][subfield], mirroring the '|' and '^' split in CreateList.
         /// </summary>
         public List<List<List<string>>> Tags { get; set; }
      }

      /// <summary>
      /// Intern class for better readability of codes
      /// cannot used for some of codes because they are generated
      /// </summary>
      private class paramFormat
      {
         /// <summary>
         /// Holds the per-section key names as constants; nKey and nTags are only the suffixes of
         /// the numbered row keys, which CreateList builds as row number, dot and suffix, e.g.
         /// "1.Key".
         /// </summary>
         public struct ParamNames
         {
            public struct OneBarcode
            {
               #region parameter

               public const string RowSeparator = "RowSeparator";
               public const string FieldSeparator = "FieldSeparator";
               public const string SubFieldSeparator = "SubFieldSeparator";
               public const string Key = "Key";
               public const string DeleteKey = "DeleteKey";
               public const string Rows = "Rows";
               public const string BarcodeHasPriority = "BarcodeHasPriority";
               public const string MandatoryFields = "MandatoryFields";
               public const string Standards = "Standards";
               public const string ConcateTags = "ConcateTags";
               public const string RemoveCRLFAtEnd = "RemoveCRLFAtEnd";
               public const string AnalysisTag = "AnalysisTag";
               public const string ReplaceCRAndLF = "ReplaceCRAndLF";
               #endregion parameter

               #region parameter-format, argument 0..9

               public const string nKey = "Key";
               public const string nTags = "Tags";
               #endregion parameter-format, argument 0..9
            }
         }
      }
      #endregion inner classes
   }
}
