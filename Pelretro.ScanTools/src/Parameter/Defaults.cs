/*
 * Holds the built-in default configuration as a list of ParamDef entries. Each entry pairs a
 * section string from SectionNames with a name string from ParamNames, and gives a default value
 * and a declared ParamTypes. Callers reach the list through the ParamList property. A parameter is
 * identified by its section and name strings together. Names that contain {0} are composite-format
 * templates, so String.Format("{0}.Server", 1) gives "1.Server". Every entry passes false as its
 * fourth argument and null as its last.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pelretro.ScanTools.Parameter
{
    /// <summary>
    /// Each instance runs the field initializer and creates its own entries and List objects, so
    /// edits made through one instance's ParamList do not reach another instance.
    /// </summary>
    public class Defaults
    {
        #region properties
        /// <summary>
        /// Read-only property over the list built during construction; no setter replaces it.
        /// </summary>
        public ParamList ParamList { get { return paramList; } }

        #endregion properties

        #region private fields

        /// <summary>
        /// Each entry's ParamTypes matches the C# type of its value: Boolean with bool, Int32 with
        /// int, String with string, and StringList with a new List&lt;string&gt;. Keep that pairing
        /// when adding entries. Names repeat across sections: "Count" appears under Database,
        /// WebService, Correction and FieldExtraction. Template names such as "{0}.Server" are
        /// registered here in unformatted form.
        /// </summary>
        private ParamList paramList = new ParamList()
        {
            new ParamDef(SectionNames.VersionInfo, ParamNames.VersionInfo.Version, "9.0.1.1", false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.VersionInfo, ParamNames.VersionInfo.VersionDate, "2014-04-01T00:00:00", false, ParamDef.ParamTypes.String, null),

            new ParamDef(SectionNames.System, ParamNames.System.AppendForms, false, false, ParamDef.ParamTypes.Boolean, null),
            new ParamDef(SectionNames.System, ParamNames.System.SeparatorResult, "=", false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.System, ParamNames.System.ResultSign, "8480", false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.System, ParamNames.System.ColorMode, true, false, ParamDef.ParamTypes.Boolean, null),
            new ParamDef(SectionNames.System, ParamNames.System.TiffCompressionType, 5, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef(SectionNames.System, ParamNames.System.ColorTiffCompressionType, 5, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef(SectionNames.System, ParamNames.System.JPEGCompression, 25, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef(SectionNames.System, ParamNames.System.TiffJpegEnable, true, false, ParamDef.ParamTypes.Boolean, null),
            new ParamDef(SectionNames.System, ParamNames.System.MultipleSignOccurrence, String.Empty, false, ParamDef.ParamTypes.String, null),

            new ParamDef(SectionNames.Database, ParamNames.Database.Count, 0, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef(SectionNames.Database, ParamNames.Database.Type, 1, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef(SectionNames.Database, ParamNames.Database.ConnectionString, String.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.Database, ParamNames.Database.Provider, String.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.Database, ParamNames.Database.Server,  String.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.Database, ParamNames.Database.Port,  String.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.Database, ParamNames.Database.PortAlias,  String.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.Database, ParamNames.Database.DataBase,  String.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.Database, ParamNames.Database.Schema,  String.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.Database, ParamNames.Database.Username,  String.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.Database, ParamNames.Database.Password, String.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.Database, ParamNames.Database.Role,  String.Empty, false, ParamDef.ParamTypes.String, null),

            new ParamDef(SectionNames.Font, ParamNames.Font.DialogName, "MS Sans Serif", false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.Font, ParamNames.Font.DialogSize, 9, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef(SectionNames.Font, ParamNames.Font.DialogStyle, "", false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.Font, ParamNames.Font.GeneralName, "MS Sans Serif" , false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.Font, ParamNames.Font.GeneralSize, 9, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef(SectionNames.Font, ParamNames.Font.GeneralStyle, "", false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.Font, ParamNames.Font.GridName,"MS Sans Serif", false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.Font, ParamNames.Font.GridSize, 11, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef(SectionNames.Font, ParamNames.Font.GridStyle, "", false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.Lock, ParamNames.Lock.TimeOut, "00:02:00", false, ParamDef.ParamTypes.String, null),

            new ParamDef(SectionNames.OCR, ParamNames.OCR.Hand, new List<string>(){"handde.rec"}, false, ParamDef.ParamTypes.StringList, null),
            new ParamDef(SectionNames.OCR, ParamNames.OCR.TTF, new List<string>(){"ttfde.rec"} , false, ParamDef.ParamTypes.StringList, null),
            new ParamDef(SectionNames.OCR, ParamNames.OCR.RejectChar, "?", false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.OCR, ParamNames.OCR.ConfidenceRejected, 60, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef(SectionNames.OCR, ParamNames.OCR.ConfidenceSuspected, 80, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef(SectionNames.OCR, ParamNames.OCR.MaxAngle, 30, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef(SectionNames.OCR, ParamNames.OCR.CharThreshold, 44, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef(SectionNames.OCR, ParamNames.OCR.MinDoubleLine, 44, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef(SectionNames.OCR, ParamNames.OCR.MinTextLineHeight, 16, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef(SectionNames.OCR, ParamNames.OCR.MinLineHeight, 9, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef(SectionNames.OCR, ParamNames.OCR.MinSpaceWidth, 9, false, ParamDef.ParamTypes.Int32, null),

            new ParamDef(SectionNames.Correction, ParamNames.Correction.WordSeparationChars, " /-", false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.Correction, ParamNames.Correction.WordSeparationLowerWords, new List<string>(){"im", "am", "in", "der", "die" , "vor"}, false, ParamDef.ParamTypes.StringList, null),
            new ParamDef(SectionNames.Correction, ParamNames.Correction.WordSeparationUpperWords, new List<string>(), false, ParamDef.ParamTypes.StringList, null),
            new ParamDef(SectionNames.Correction, ParamNames.Correction.WordSeparationIgnoreWords, new List<string>(), false, ParamDef.ParamTypes.StringList, null),
            new ParamDef(SectionNames.Correction, ParamNames.Correction.RemoveCharacters, new List<string>(), false, ParamDef.ParamTypes.StringList, null),

            new ParamDef(SectionNames.Correction, ParamNames.Correction.CorrectionCount, 0, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef(SectionNames.Correction, ParamNames.Correction.CorrFrom, "", false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.Correction, ParamNames.Correction.CorrTo, "", false, ParamDef.ParamTypes.String, null),

            new ParamDef(SectionNames.Request, ParamNames.Request.CheckDuplicateEnable, false, false, ParamDef.ParamTypes.Boolean, null),
            new ParamDef(SectionNames.Request, ParamNames.Request.CheckDuplicateDayRange, 30, false, ParamDef.ParamTypes.Int32, null),

            new ParamDef(SectionNames.WebService, ParamNames.WebService.Count, 0, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef(SectionNames.WebService, ParamNames.WebService.Password, String.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.WebService, ParamNames.WebService.Protocol, String.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.WebService, ParamNames.WebService.Proxy, String.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.WebService, ParamNames.WebService.RestMethod, String.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.WebService, ParamNames.WebService.SoapAction, String.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.WebService, ParamNames.WebService.URL, String.Empty, false, ParamDef.ParamTypes.String, null),

            new ParamDef(SectionNames.History, ParamNames.History.HistoryEnable, true, false, ParamDef.ParamTypes.Boolean, null),
            new ParamDef(SectionNames.History, ParamNames.History.HistoryDayRange, 7, false, ParamDef.ParamTypes.Int32, null),

            new ParamDef(SectionNames.FieldFormats, ParamNames.FieldFormats.DateFormats, new List<string>() { 
                "yyyyMMdd", "ddMMyyyy", 
                "ddMMyy", "dd.MM.yyyy", 
                "dd.MM.yy","dd.M.yy", "d.MM.yy", "d.M.yy", 
                "yyyy-MM-dd", "yy-MM-dd", 
                "yyyy/MM/dd", "yy/MM/dd", 
                "MM/yy", "MMyy"},false, ParamDef.ParamTypes.StringList, null),
            
            new ParamDef(SectionNames.FieldFormats, ParamNames.FieldFormats.TagsDate, new List<string>()
                {"3103","4133","9103" },false, ParamDef.ParamTypes.StringList, null),
            new ParamDef(SectionNames.FieldFormats, ParamNames.FieldFormats.FutureDate, new List<string>()
                { "8432","4102" }, false, ParamDef.ParamTypes.StringList, null),
            new ParamDef(SectionNames.FieldFormats, ParamNames.FieldFormats.ValidityDate, new List<string>()
                { "4110"}, false, ParamDef.ParamTypes.StringList, null),
            new ParamDef(SectionNames.FieldFormats, ParamNames.FieldFormats.KBVDate, new List<string>()
                { "3103", "4110"}, false, ParamDef.ParamTypes.StringList, null),

            new ParamDef(SectionNames.FieldFormats, ParamNames.FieldFormats.TimeFormats, new List<string>() {
                "HHmm", "HH:mm",
                "HHmmss","HH:mm:ss",           
                }, false, ParamDef.ParamTypes.StringList, null),
            new ParamDef(SectionNames.FieldFormats, ParamNames.FieldFormats.TagsTime, new List<string>()
                {"8433","8522"},false, ParamDef.ParamTypes.StringList, null),
            new ParamDef(SectionNames.FieldFormats, ParamNames.FieldFormats.DateExportFormat, "ddMMyyyy", false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.FieldFormats, ParamNames.FieldFormats.TimeExportFormat, "HHmm", false, ParamDef.ParamTypes.String, null),

            new ParamDef(SectionNames.FieldExtraction, ParamNames.FieldExtraction.FieldExtractionCount, 0, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef(SectionNames.FieldExtraction, ParamNames.FieldExtraction.Field, "", false, ParamDef.ParamTypes.String, null),
            new ParamDef(SectionNames.FieldExtraction, ParamNames.FieldExtraction.ExtractFrom, new List<string>(), false, ParamDef.ParamTypes.StringList, null),
            new ParamDef(SectionNames.FieldExtraction, ParamNames.FieldExtraction.ReferenceFile, "", false, ParamDef.ParamTypes.String, null),

            new ParamDef(SectionNames.Export, ParamNames.Export.LDT3Version, "3", false, ParamDef.ParamTypes.String, null)
                          
        };   
        #endregion private fields

        #region nested types

        /// <summary>
        /// One nested struct of string constants per section; the struct names mirror SectionNames
        /// members. Being const, these values are compiled into every calling assembly, so changing
        /// a string means rebuilding the callers too.
        /// </summary>
        public struct ParamNames
        {
            /// <summary>
            /// Defaults: WordSeparationChars holds space, slash and hyphen. The lower-words list
            /// starts with six words, while the upper, ignore and remove lists start empty.
            /// </summary>
            public struct Correction
            {
                public const string CorrectionType = "Correction.Type";
                public const string WordSeparationChars = "WordSeparationChars";
                public const string WordSeparationLowerWords = "WordSeparationLowerWords";
                public const string WordSeparationUpperWords = "WordSeparationUpperWords";
                public const string WordSeparationIgnoreWords = "WordSeparationIgnoreWords";
                public const string RemoveCharacters = "RemoveCharacters";
                /// <summary>
                /// The stored key is "Count", the same string Database, WebService and
                /// FieldExtraction use; only the section tells them apart.
                /// </summary>
                public const string CorrectionCount = "Count";
                /// <summary>
                /// Formatting with 2 gives "2.CorrectFrom". The default entry, with an empty value,
                /// is listed under the unformatted template.
                /// </summary>
                public const string CorrFrom = "{0}.CorrectFrom";
                public const string CorrTo = "{0}.CorrectTo";
            }

            /// <summary>
            /// Every name except Count is a {0} template. Count defaults to 0 and Type to 1, and
            /// the rest default to String.Empty. Port is a String parameter, not Int32.
            /// </summary>
            public struct Database
            {
                public const string Count = "Count";
                public const string Type = "{0}.Type";
                public const string ConnectionString = "{0}.ConnectionString";
                public const string Provider = "{0}.Provider";
                public const string Server = "{0}.Server";
                public const string Port = "{0}.Port";
                public const string PortAlias = "{0}.PortAlias";
                /// <summary>
                /// Same string as DataBase, so a lookup through either constant reaches one entry;
                /// the default list registers it only through DataBase.
                /// </summary>
                [Obsolete("database is not always a path (see PostgreSQL), use paramname DataBase instead")]
                public const string DatabasePath = "{0}.Database";
                public const string DataBase = "{0}.Database";
                public const string Schema = "{0}.Schema";
                public const string Username = "{0}.Username";
                public const string Password = "{0}.Password";
                public const string Role = "{0}.Role";
            }

            /// <summary>
            /// LDT3Version defaults to the text "3" with type String, so readers get a string, not
            /// a number.
            /// </summary>
            public struct Export
            {
                public const string LDT3Version = "LDT3Version";
            }

            /// <summary>
            /// Count defaults to 0; Field and ReferenceFile default to empty strings and
            /// ExtractFrom to an empty StringList, all under their unformatted templates.
            /// </summary>
            public struct FieldExtraction
            {
                public const string FieldExtractionCount = "Count";
                public const string Field = "{0}.Field";
                public const string ExtractFrom = "{0}.ExtractFrom";
                public const string ReferenceFile = "{0}.ReferenceFile";
            }

            /// <summary>
            /// Some stored keys differ from the C# names: TagsDate is "Date" and TagsTime is
            /// "Time". DateFormats holds fourteen .NET custom patterns that mix two- and four-digit
            /// years, day-first and year-first order, and two month-year forms (MM/yy, MMyy)
            /// without a day. TimeFormats holds four 24-hour patterns, with and without colons and
            /// seconds.
            /// </summary>
            public struct FieldFormats
            {
                public const string DateFormats = "DateFormats";
                /// <summary>
                /// Default tag lists are digit strings of type StringList: Date has three,
                /// FutureDate two, ValidityDate one and KBVDate two. One string can sit in several
                /// lists: "3103" is in both Date and KBVDate, and "4110" in both ValidityDate and
                /// KBVDate.
                /// </summary>
                public const string TagsDate = "Date";
                public const string FutureDate = "FutureDate";
                public const string ValidityDate = "ValidityDate";
                public const string KBVDate = "KBVDate";
                public const string TimeFormats = "TimeFormats";
                public const string TagsTime = "Time";
                /// <summary>
                /// The export defaults "ddMMyyyy" and "HHmm" are also members of DateFormats and
                /// TimeFormats, so a value written with them fits one of those list patterns.
                /// </summary>
                public const string DateExportFormat = "DateExportFormat";
                public const string TimeExportFormat = "TimeExportFormat";
            }

            /// <summary>
            /// Three font groups, General, Dialog and Grid, each have Name, Size and Style keys of
            /// the form "Group.Part". All three default to the same face and an empty Style; size
            /// is 9 for General and Dialog and 11 for Grid.
            /// </summary>
            public struct Font
            {
                public const string GeneralName = "General.Name";
                public const string GeneralSize = "General.Size";
                public const string GeneralStyle = "General.Style";
                public const string DialogName = "Dialog.Name";
                public const string DialogSize = "Dialog.Size";
                public const string DialogStyle = "Dialog.Style";
                public const string GridName = "Grid.Name";
                public const string GridSize = "Grid.Size";
                public const string GridStyle = "Grid.Style";
            }

            /// <summary>
            /// History is enabled by default, with a day range of 7. The key is "History.Enabled"
            /// inside section "History", so the dot belongs to the name and does not separate
            /// sections.
            /// </summary>
            public struct History
            {
                public const string HistoryEnable = "History.Enabled";
                public const string HistoryDayRange = "History.DayRange";
            }

            /// <summary>
            /// TimeOut is a String parameter defaulting to "00:02:00", hours:minutes:seconds text
            /// that TimeSpan.Parse reads as two minutes.
            /// </summary>
            public struct Lock
            {
                public const string TimeOut = "TimeOut";
            }

            /// <summary>
            /// Hand and TTF default to one-element StringLists of .rec file names. RejectChar is
            /// the one-character string "?". The thresholds are Int32, and ConfidenceRejected (60)
            /// sits below ConfidenceSuspected (80).
            /// </summary>
            public struct OCR
            {
                public const string Hand = "Hand";
                public const string TTF = "TTF";
                public const string RejectChar = "RejectChar";
                public const string ConfidenceRejected = "ConfidenceRejected";
                public const string ConfidenceSuspected = "ConfidenceSuspected";
                public const string MaxAngle = "MaxAngle";
                /// <summary>
                /// CharThreshold and MinDoubleLine share the default 44, and MinLineHeight and
                /// MinSpaceWidth share 9. MinTextLineHeight defaults to 16 and MaxAngle to 30.
                /// </summary>
                public const string CharThreshold = "CharThreshold";
                public const string MinDoubleLine = "MinDoubleLine";
                public const string MinTextLineHeight = "MinTextLineHeight";
                public const string MinLineHeight = "MinLineHeight";
                public const string MinSpaceWidth = "MinSpaceWidth";
            }

            /// <summary>
            /// Duplicate checking is off by default with a day range of 30; both names carry a dot
            /// within the Request section.
            /// </summary>
            public struct Request
            {
                public const string CheckDuplicateEnable = "CheckDuplicate.Enable";
                public const string CheckDuplicateDayRange = "CheckDuplicate.DayRange";
            }

            /// <summary>
            /// Defaults: ColorMode true, AppendForms false, SeparatorResult "=". Both TIFF
            /// compression types are the Int32 5 and JPEGCompression is 25. ResultSign is a String,
            /// although its text is digits.
            /// </summary>
            public struct System
            {
                public const string FontName = "FontName";
                public const string AppendForms = "AppendForms";
                public const string SeparatorResult = "SeparatorResult";
                public const string ResultSign = "ResultSign";
                public const string ColorMode = "ColorMode";
                public const string MultipleSignOccurrence = "MultipleSignOccurrence";
                public const string TiffCompressionType = "TiffCompressionType";
                public const string ColorTiffCompressionType = "ColorTiffCompressionType";
                public const string JPEGCompression = "JPEGCompression";
                /// <summary>
                /// The string value, not the constant's name, is the key, so TiffJpegEnable is
                /// stored and looked up as "EnableTiff6", with default true.
                /// </summary>
                public const string TiffJpegEnable = "EnableTiff6";
            }

            /// <summary>
            /// These live in section "Version" (SectionNames.VersionInfo). The version default is
            /// kept as a String and is not parsed into a version type.
            /// </summary>
            public struct VersionInfo
            {
                public const string Version = "Version";
                public const string VersionDate = "VersionDate";
            }

            /// <summary>
            /// Same layout as Database: Count defaults to 0, and the {0} templates URL, Proxy,
            /// Password, SoapAction, Protocol and RestMethod default to String.Empty.
            /// </summary>
            public struct WebService
            {
                public const string Count = "Count";
                public const string URL = "{0}.URL";
                public const string Proxy = "{0}.Proxy";
                /// <summary>
                /// Same string as Database.Password; only the section keeps the two apart.
                /// </summary>
                public const string Password = "{0}.Password";
                public const string SoapAction = "{0}.SoapAction";
                public const string Protocol = "{0}.Protocol";
                public const string RestMethod = "{0}.RestMethod";
            }
        }

        /// <summary>
        /// Section strings match their member names except VersionInfo, which is stored as
        /// "Version". Every default entry takes its first argument from here.
        /// </summary>
        public struct SectionNames
        {
            public const string VersionInfo = "Version";
            public const string Correction = "Correction";
            public const string Database = "Database";
            public const string Font = "Font";
            public const string Lock = "Lock";
            public const string OCR = "OCR";
            public const string Request = "Request";
            public const string System = "System";
            public const string WebService = "WebService";
            public const string History = "History";
            public const string FieldFormats = "FieldFormats";
            public const string FieldExtraction = "FieldExtraction";
            public const string Export = "Export";
        }

        #endregion nested types
    }
}
