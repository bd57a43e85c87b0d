/*
 * Collects the constants shared by the ScanTools processes in one class: file and folder names, UI
 * colors, fonts and pens, tag keys, format strings, Win32 values and enums, plus two helpers that
 * evaluate communication states. Nearly every member is a const, or a static field set once when
 * the type is first used and then shared by every caller. Static initializers run in the order
 * they appear, so PelretroPen must stay below FrameColor and PelretroColor, which it reads.
 * PelretroColor and WindowsColor have the same number of entries as the PelretroColors and
 * WindowsColors enums. IsOnlineComState checks a ComStates value against OnlineComStates, and
 * GetWorstComState reduces an array of ComStates to its most severe member.
 */
using Pelretro.Messaging;
using static Pelretro.Messaging.MessagingTypes;
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;

namespace Pelretro.ScanTools
{
	#region const
	/// <summary>
	/// This class contains all constant values used by all Pelretro.ScanTools processes
	/// </summary>
	public class Resources
	{
		/// <summary>
		/// Each *Local name in this block is its *Server partner with "Local." put in front, for
		/// example Defaults.ini and Local.Defaults.ini. Every server name here has exactly one
		/// local partner.
		/// </summary>
		public const string DefaultsIniServer = "Defaults.ini";
        public const string DefaultsIniLocal = "Local.Defaults.ini";
        public const string ProductsIniServer = "Products.ini";
        public const string ProductsIniLocal = "Local.Products.ini";
		public const string VersionsFolder = "Versions";
        public const string VersionsFile = "Versions.cavf";

        public const string BelegeXmlServer = "Belege.xml";
		public const string BelegeIniServer = "Belege.ini";
		public const string BelegeXmlLocal = "Local.Belege.xml";
        public const string BelegeIniLocal = "Local.Belege.ini";

		public const string TranslationUserIniServer = "Translation.User.ini";
        public const string TranslationUserIniLocal = "Local.Translation.User.ini";
		public const string TranslationFieldNamesIniServer = "Translation.FieldNames.ini";
        public const string TranslationFieldNamesIniLocal = "Local.Translation.FieldNames.ini";

		public const string WordIgnoreDictionaryServer = "WordIgnoreDictionary.txt";
        public const string WordIgnoreDictionaryLocal = "Local.WordIgnoreDictionary.txt";
		public const string WordLowerDictionaryServer = "WordLowerDictionary.txt";
        public const string WordLowerDictionaryLocal = "Local.WordLowerDictionary.txt";
		public const string WordUpperDictionaryServer = "WordUpperDictionary.txt";
        public const string WordUpperDictionaryLocal = "Local.WordUpperDictionary.txt";

		public const string AppStartIni = "AppStart.ini";
		public const string LocalLogFolder = "Log.local";
		/// <summary>
		/// A mailto URI whose query already starts with "?subject=", so any further header, such as
		/// a body, must be appended with "&amp;" rather than a second "?".
		/// </summary>
		public const string StandardMailStart = "mailto:support@scanvendor.example?subject=ScanTools";
        /// <summary>
        /// The only absolute path among these names. The folder names below it are relative and
        /// have no leading or trailing separator, so Path.Combine(RootFolder, DatabaseFolder) gives
        /// C:\Pelretro\data.
        /// </summary>
        public const string RootFolder = @"C:\Pelretro";
        public const string DatabaseFolder = "data";
		public const string SettingsFolder = "settings";
        public const string PrinterFolder = "printer";
        public const string SystemFolder = "system";
        public const string HistoryFolder = "history";
        public const string UpdatesFolder = "update";
        public const string DescriptionsFolder = "descriptions";

        /// <summary>
        /// Verbatim strings that hold one backslash between two levels. Path.Combine keeps the
        /// embedded separator, so combining with RootFolder gives C:\Pelretro\system\libraries.
        /// </summary>
        public const string LibraryFolder = @"system\libraries";
        public const string FormsFolder = @"system\forms";
        public const string RulesFolder = @"system\rules9";
        public const string OLRFolder = @"system\OLR";
        public const string TemplateFolder = @"system\templates";
        /// <summary>
        /// A composite format string rather than a ready path:
        /// string.Format(ApplicationParamFolder, "SCAN") gives system\SCAN. Using it without
        /// formatting leaves the literal {0} in the path.
        /// </summary>
        public const string ApplicationParamFolder = @"system\{0}";
        public const string ReferencesFolder = @"system\References";

        /// <summary>
        /// Each description folder sits one level below DescriptionsFolder and repeats its name, so
        /// these values change together with "descriptions".
        /// </summary>
        public const string LDTDescriptionFolder = @"descriptions\LDT";
        public const string HL7DescriptionFolder = @"descriptions\HL7";
        public const string ASTMDescriptionFolder = @"descriptions\ASTM";
        public const string SystemFileDescriptionFolder = @"descriptions\SystemFiles";
        public const string UDFDescriptionFolder = @"descriptions\UDF";

        /// <summary>
        /// These are bare file names with no folder part; a caller has to join them with a
        /// directory such as DatabaseFolder.
        /// </summary>
        public const string ScanToolsDb = "SCANTOOLS.fdb";
        public const string BaseDb = "BASE.fdb";

		public const string ErrorFieldReplacement = "ERROR";
		public const string KBVDateDummy = "KBVDATE";

        /// <summary>
        /// At 300 dots per inch, a page width of 210 mm comes to about 2480 pixels (210 / 25.4 ×
        /// 300).
        /// </summary>
        public const int DefaultDPI = 300;

        /// <summary>
        /// Both fonts are created once at type initialization and shared. Unlike the readonly
        /// fields further down, these fields can be reassigned, and a new value is then seen by
        /// every later reader. The Font constructor measures the size in points.
        /// </summary>
        public static Font DefaultFont = new Font("Arial", 9, FontStyle.Regular);
        public static Font GridFont = new Font("Segoe UI", 12, FontStyle.Regular);


        /// <summary>
        /// The 13 entries match the 13 members of PelretroColors by position. For example,
        /// (int)PelretroColors.Red is 0, which selects (222, 0, 41), the same RGB used by
        /// FontSelectedColor, HighlightColor and ComErrorColor. The three-argument FromArgb sets
        /// alpha to 255, so every entry is opaque.
        /// </summary>
        public static Color[] PelretroColor = new Color[]
        {
            Color.FromArgb(222, 0, 41),
            Color.FromArgb(255, 255, 128),
            Color.FromArgb(64, 64, 64),
            Color.FromArgb(239, 235, 231),
            Color.FromArgb(209, 205, 199),
            Color.FromArgb(96, 96, 96),
            Color.FromArgb(214, 211, 206),
            Color.FromArgb(255, 255, 255),
            Color.FromArgb(222, 219, 214),
            Color.FromArgb(243, 240, 237),
            Color.FromArgb(128, 128, 128),
            Color.FromArgb(241, 191, 67),
            Color.FromArgb(192, 192, 192)
        };


        /// <summary>
        /// The 47 entries match the 47 members of WindowsColors by position. The first 24 are fixed
        /// RGB values. Entries 22 and 23 use the four-argument FromArgb and carry alpha 31 and 32,
        /// while all other entries are opaque. The last 23 copy system colors through ToArgb, so
        /// they are fixed to the theme that is active when the type initializes. They also lose
        /// their known-color identity, so IsSystemColor is false for them.
        /// </summary>
        public static Color[] WindowsColor = new Color[] {
            Color.FromArgb(0, 0, 0), 
            Color.FromArgb(128, 0, 0),
            Color.FromArgb(0, 128, 0), 
            Color.FromArgb(128, 128, 0),
            Color.FromArgb(0, 0, 128), 
            Color.FromArgb(128, 0, 128), 
            Color.FromArgb(0, 128, 128), 
            Color.FromArgb(128, 128, 128),
            
            Color.FromArgb(192, 192, 192), 
            Color.FromArgb(255, 0, 0),
            Color.FromArgb(0, 255, 0),
            Color.FromArgb(255, 255, 0), 
            Color.FromArgb(0, 0, 255), 
            Color.FromArgb(255, 0, 255), 
            Color.FromArgb(0, 255, 255), 
            Color.FromArgb(192, 192, 192),
            
            Color.FromArgb(128, 128, 128), 
            Color.FromArgb(255, 255, 255),
            Color.FromArgb(192, 220, 192),
            Color.FromArgb(166, 202, 240), 
            Color.FromArgb(255, 251, 240), 
            Color.FromArgb(160, 160, 164), 
            Color.FromArgb(31, 255, 255, 255), 
            Color.FromArgb(32, 0, 0, 0), 

            Color.FromArgb(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ScrollBar).ToArgb()), 
            Color.FromArgb(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Desktop).ToArgb()), 
            Color.FromArgb(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ActiveCaption).ToArgb()),
            Color.FromArgb(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.InactiveCaption).ToArgb()), 
            Color.FromArgb(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Menu).ToArgb()),
            Color.FromArgb(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Window).ToArgb()),
            Color.FromArgb(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.WindowFrame).ToArgb()), 
            Color.FromArgb(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.MenuText).ToArgb()),

            Color.FromArgb(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.WindowText).ToArgb()), 
            Color.FromArgb(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ActiveCaptionText).ToArgb()), 
            Color.FromArgb(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ActiveBorder).ToArgb()),
            Color.FromArgb(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.InactiveBorder).ToArgb()), 
            Color.FromArgb(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.AppWorkspace).ToArgb()),
            Color.FromArgb(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Highlight).ToArgb()), 
            Color.FromArgb(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.HighlightText).ToArgb()), 
            Color.FromArgb(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ButtonFace).ToArgb()),

            Color.FromArgb(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ButtonShadow).ToArgb()), 
            Color.FromArgb(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.GrayText).ToArgb()),
            Color.FromArgb(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ControlText).ToArgb()), 
            Color.FromArgb(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.InactiveCaptionText).ToArgb()), 
            Color.FromArgb(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ButtonHighlight).ToArgb()),
            Color.FromArgb(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.InfoText).ToArgb()), 
            Color.FromArgb(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Info).ToArgb())
        };

       

	    /// <summary>
	    /// Color of the menu background: white
	    /// </summary>
	    public static readonly Color MenuBackground = Color.White;
	    /// <summary>
	    /// Color of the menu font: black
	    /// </summary>
	    public static readonly Color MenuForeground = Color.Black;
	    /// <summary>
	    /// Font to be used by all menu entries
	    /// </summary>
	    public static readonly Font MenuFont = new Font("Segoe UI", 12);
	    /// <summary>
	    /// Color of each button font: black
	    /// </summary>
	    public static readonly Color ButtonForeground = Color.Black;
	    /// <summary>
	    /// Font to be used by each button
	    /// </summary>
	    public static readonly Font ButtonFont = new Font("Segoe UI", (float)14.25);
	    /// <summary>
	    /// Color of the control frame: light grey
	    /// </summary>
	    public static readonly Color FrameColor = Color.FromArgb(119, 119, 119);
        /// <summary>
        /// Color of the text frame: light blue
        /// </summary>
        public static readonly Color TextFrameColor = Color.FromArgb(86, 157, 229);
        /// <summary>
        /// Color of the control frame: light grey
        /// </summary>
        public static readonly Color PanelFrameColor = Color.FromArgb(230, 230, 230);
        /// <summary>
        /// Color of the control frame: light blue
        /// </summary>
        public static readonly Color PanelFrameColorTS = Color.FromArgb(087,158,198);
		/// <summary>
		/// Color of the selected font: red
		/// </summary>
		public static readonly Color FontSelectedColor = Color.FromArgb(222, 0, 41);
		/// <summary>
		/// Color of the highlight color red
		/// </summary>
		public static readonly Color HighlightColor = Color.FromArgb(222, 0, 41);
	    /// <summary>
	    /// background color of a joob group: grey
	    /// </summary>
	    public static readonly Color JobGroupBackgroundColor = Color.FromArgb(164, 164, 164);
	    /// <summary>
	    /// background color of a joob: light grey
	    /// </summary>
		public static readonly Color JobBackgroundColor = Color.FromArgb(225, 225, 225);

        /// <summary>
        /// Color of a com pice online: green
        /// </summary>
        public static readonly Color ComOnlineColor = Color.FromArgb(16, 238, 16);
        /// <summary>
        /// Color of a com pice error: red
        /// </summary>
        public static readonly Color ComErrorColor = Color.FromArgb(222, 0, 41);
        /// <summary>
        /// Color of a com pice warning: yellow
        /// </summary>
        public static readonly Color ComWarningColor = Color.FromArgb(255,216,0);

        /// <summary>
		/// Color of a warning: yellow
		/// </summary>
		public static readonly Color WarningColor = Color.FromArgb(255, 216, 0);
        /// <summary>
        /// background color of a feedback: dark grey
        /// </summary>
        public static readonly Color FeedbackColor = Color.FromArgb(164, 164, 164);

		/// <summary>
		/// Reads FrameColor and PelretroColor[0] during static initialization, which works only
		/// because both are declared above. If this field moved above them, it would read an empty
		/// color and a null array. The three pens line up by position with the three PelretroPens
		/// members: DefaultFrame is 1 px wide in the frame grey, SelectedFrame is 2 px in the same
		/// grey, and ActiveFrame is 2 px in the red at index 0.
		/// </summary>
		public static Pen[] PelretroPen = new Pen[]
        {
            new Pen(new SolidBrush(FrameColor), 1),
            new Pen(new SolidBrush(FrameColor), 2),
            new Pen(new SolidBrush(PelretroColor[0]), 2)
        };

        /// <summary>
        /// enumeration of all the possible com states
        /// </summary>
        public enum ComStates
        {
            /// <summary>
            /// None is 0, so a default ComStates value is None. GetWorstComState starts from None
            /// and returns it when the array is empty or contains only None.
            /// </summary>
            None,
            Offline,
            Online,
            Idle,
            Busy,
            Error,
            /// <summary>
            /// Connecting is not in OnlineComStates, so IsOnlineComState returns false for it.
            /// GetWorstComState ranks it above Busy and below Offline.
            /// </summary>
            Connecting
        }

        /// <summary>
        /// All used predefined pens
        /// </summary>
        public enum PelretroPens
        {
            /// <summary>
            /// Member order must follow the PelretroPen array; a cast such as
            /// (int)PelretroPens.ActiveFrame gives 2, the red 2 px pen.
            /// </summary>
            DefaultFrame,
            SelectedFrame,
            ActiveFrame
        }

        /// <summary>
        /// All used colors
        /// </summary>
        public enum PelretroColors
        {
            /// <summary>
            /// Red is 0 and DisabledText is 12, which matches the first and last PelretroColor
            /// entries.
            /// </summary>
            Red,
            Yellow,
            Font,
            PanelBg,
            StatusbarBg,
            Splitter,
            oddRow,
            evenRow,
            MDF1,
            MDF2,
            Frame,
            Processed,
            DisabledText
        }

        /// <summary>
        /// All predefined windows colors
        /// </summary>
        public enum WindowsColors
        {
            /// <summary>
            /// clBlack is 0 and clInfoBk is 46, which matches the first and last WindowsColor
            /// entries.
            /// </summary>
            clBlack,
            clMaroon,
            clGreen,
            clOlive,
            clNavy,
            clPurple,
            clTeal,
            clGray,
            clSilver,
            clRed,
            clLime,
            clYellow,
            clBlue,
            clFuchsia,
            clAqua,
            clLtGray,
            clDkGray,
            clWhite,
            clMonkeyGreen,
            clSkyBlue,
            clCream,
            clMedGray,
            /// <summary>
            /// Index 22 selects the white entry with alpha 31 in WindowsColor, and clDefault at
            /// index 23 selects the black entry with alpha 32.
            /// </summary>
            clNone,
            clDefault,
            /// <summary>
            /// The first system-color slot is index 24, which matches the KnownColor.ScrollBar
            /// entry. From here to clInfoBk, each member reads a value captured at type
            /// initialization.
            /// </summary>
            clScrollBar,
            clBackground,
            clActiveCaption,
            clInactiveCaption,
            clMenu,
            clWindow,
            clWindowFrame,
            clMenuText,
            clWindowText,
            clCaptionText,
            clActiveBorder,
            clInactiveBorder,
            clAppWorkSpace,
            clHighlight,
            clHighlightText,
            clBtnFace,
            clBtnShadow,
            clGrayText,
            clBtnText,
            clInactiveCaptionText,
            clBtnHighlight,
            clInfoText,
            clInfoBk
        }

        public enum JobReportPrintIds
        {
            /// <summary>
            /// The values are explicit, so they can be stored as integers. A cast from an int
            /// outside 0 to 3 yields an unnamed value rather than an error.
            /// </summary>
            None = 0,
            ScannerGlobalId = 1,
            ScannerLocalId = 2,
            ScanId = 3
        }

        /// <summary>
        /// logging of error, results states if a input button has to be enabled
        /// </summary>
        /// <param name="ProtocolLevel">error type</param>
        /// <param name="Text">error text</param>
        /// <returns>Error, Debug=true / Info, Warning=false</returns>
        public delegate bool LoggingDelegate(ProtocolLevels ProtocolLevel, string Text);

        /// <summary>
        /// Has no ProtocolLevels parameter, unlike LoggingDelegate, but returns a bool in the same
        /// way.
        /// </summary>
        public delegate bool LoggingDelegateDebug(string Text);

		/// <summary>
		/// Holds only static members; creating an instance of the struct gives an empty value.
		/// </summary>
		public struct JobButton
		{
            public const int Margin = 22;
            /// <summary>
            /// The gradient runs from white to (225, 225, 225), which is the same RGB as
            /// JobBackgroundColor.
            /// </summary>
            public static readonly Color GradientStart = Color.FromArgb(255, 255, 255);
            public static readonly Color GradientEnd = Color.FromArgb(225, 225, 225);
            
			/// <summary>
			/// Size takes width first and height second, so both are 17 here.
			/// </summary>
			public static readonly Size BeamSize = new Size(17, 17);
		}

		/// <summary>
		/// This structure contains the ShadowWidth of a <see cref="PanelWithShadow"/> control on each side,
		/// the number of blend steps together with the start and end color of the shadow. 
		/// These parameters are used to generate the shadow on a <see cref="PanelWithShadow"/> control
		/// </summary>
		public struct PanelShadow
        {
			public static readonly Color ShadowColor = Color.Black;

			public const int TopShadowWidth = 4;
			public const int LeftShadowWidth = 4;
			public const int BottomShadowWidth = 4;
			public const int RightShadowWidth = 4;
			/// <summary>
			/// The shadow widths are 4 on each side and are set separately, so one edge can change
			/// without affecting the others.
			/// </summary>
			public const int AlphaSteps = 16;
        }

        /// <summary>
        /// Storname of all scantools applications
        /// </summary>
        public struct Products
        {
            public const string SCAN = "ScanTools SCAN";
            public const string INTERPRETER = "ScanTools Interpreter";
            public const string VERIFY = "ScanTools Verify";
            public const string SERVER = "ScanTools Server";
            public const string SAMPLEREGISTER = "ScanTools SampleRegister";
            public const string SERVICEREMOTECONTROL = "ScanTools Service RemoteControl";
        }

        /// <summary>
        /// A4Q, A5Q and Unknown have no case in MinBlocksAtPageFormat, so passing any of them there
        /// throws.
        /// </summary>
        [Serializable]
        public enum PageFormat
        {
            A3,
            A4,
            A4Q,
            A5Q,
            A5,
            Unknown
        }

        [Serializable]
        public enum UnmanagedMIBitmapColorMode
        {
            /// <summary>
            /// The values 1, 8 and 24 are explicit and not consecutive. A cast from any other
            /// integer, including the default 0, gives an unnamed value.
            /// </summary>
            BlackWhite8Bit = 1,
            Gray8Bit = 8,
            Color24Bit = 24
        }

        /// <summary>
        /// The values match the ISO 216 sheet sizes in millimetres.
        /// </summary>
        public struct PageFormatSizes
        {
            public struct A3
            {
                public const int Width = 420;
                /// <summary>
                /// A3 names its second dimension Length rather than Height, so code that reads A3
                /// must use PageFormatSizes.A3.Length.
                /// </summary>
                public const int Length = 297;
            }
            public struct A4
            {
                public const int Width = 210;
                public const int Height = 297;
            }
            public struct A5
            {
                /// <summary>
                /// The 210 mm side is stored as Width and 148 as Height, so A5 is held with its
                /// long side as the width.
                /// </summary>
                public const int Width = 210;
                public const int Height = 148;
            }
        }

        /// <summary>
        /// The three values are bare file names. ePrototectedFiles names the same three files in a
        /// different order, so enum position does not follow the order of these fields.
        /// </summary>
        public struct ProtectedFiles
        {
            public const string KVK = "KVK.ini";
            public const string DIMUS = "DiMus-Format.ini";
            public const string DefaultScannerSettings = "DefaultScannerSettings.ini";
        }

        #region memory
        /// <summary>
        /// all const regardign memory handling for images used by MI
        /// </summary>
        public struct MemoryManager
        {
            /// <summary>
            /// The block size used by MemoryManager is 1300 pixels wide by 964 high.
            /// </summary>
            public const int ImageMemoryBlockHeight = 964;
            public const int ImageMemoryBlockWidth = 1300;

            /// <summary>
            /// Equals 1300 × 964 = 1253200, which is one byte per pixel for one block.
            /// </summary>
            public const int ImageMemoryBlockSizeBW = 1253200;
            /// <summary>
            /// Three times ImageMemoryBlockSizeBW (3 × 1253200 = 3759600), which matches three
            /// bytes per pixel for Color24Bit.
            /// </summary>
            public const int ImageMemoryBlockSizeColor = 3759600;

            /// <summary>
            /// HighPriority and Factor are optional parameters of the delegate type itself. A call
            /// through this delegate that leaves them out gets false and 1 from this declaration,
            /// whatever defaults the target method declares.
            /// </summary>
            public delegate List<ImageMemoryBlock> GetMemoryDelegate(Guid Caller,
                Resources.UnmanagedMIBitmapColorMode ColorMode,
                int Height,
                int Width,
                int Pages,
                bool HighPriority = false,
                float Factor = 1);

            public delegate void RegisterAfterDeserialisationDelegate(Guid MyGuid,
                IMemoryBlockUserParent User);

            /// <summary>
            /// Takes the list a GetMemoryDelegate call returned. ReleaseMemoryDelegate2 below also
            /// passes a Guid, matching the Caller argument of the get call.
            /// </summary>
            public delegate void ReleaseMemoryDelegate(List<ImageMemoryBlock> MemoryBlocks);

            public delegate void ReleaseMemoryDelegate2(List<ImageMemoryBlock> MemoryBlocks, Guid Guid);

            /// <summary>
            /// A subdirectory name only; the parent folder comes from elsewhere.
            /// </summary>
            public const string SwappingFileSubDirectoryName = "MemoryManager";

            #region page format
            /// <summary>
            /// Returns 4, 8 or 16 blocks for A5, A4 and A3. The counts double with each size step,
            /// as the page areas in PageFormatSizes roughly do (210×148, 210×297, 420×297 mm).
            /// </summary>
            public static int MinBlocksAtPageFormat(PageFormat pageFormat)
            {
                switch (pageFormat)
                {
                    case PageFormat.A5:
                        return 4;
                    case PageFormat.A4:
                        return 8;
                    case PageFormat.A3:
                        return 16;
                }
                // Throws a plain System.Exception rather than ArgumentException, so a caller has
                // to catch Exception to handle A4Q, A5Q or Unknown.
                throw new Exception("this PageFormat is not supported");
            }
            #endregion

        }
        #endregion


        /// <summary>
        /// Upper-case tag strings; a match against them is exact unless the caller changes the
        /// comparison.
        /// </summary>
        public struct ControlTags
        {
            public const string ExportIniFile = "EXPORTINIFILE";
            public const string ConfTxtFile = "CONFTXTFILE";
            public const string ConfIniFile = "CONFINIFILE";
            public const string WriteOrder = "WRITEORDER";
            public const string WriteDat = "WRITEDAT";
            public const string WriteTiff = "WRITETIFF";
            public const string WriteDataCenter = "WRITEDATACENTER";
        }
        #endregion

        #region validators
        /// <summary>
        /// Indicates if the State parameter is assigned to one of the properties which describe a system as online
        /// </summary>
        /// <param name="comState"></param>
        /// <returns>true if it is considered online</returns>
        public static bool IsOnlineComState(ComStates comState)
        {
            // Uses the LINQ Contains on the three-element array. Online, Idle and Busy give true,
            // and None, Offline, Error and Connecting give false.
            return OnlineComStates.Contains(comState);
        }

        /// <summary>
        /// Declared after IsOnlineComState, which is harmless because static fields are initialized
        /// before any static method of the type runs.
        /// </summary>
        public static readonly ComStates[] OnlineComStates = new ComStates[] {ComStates.Online, ComStates.Idle, ComStates.Busy};
        #endregion

        #region helper methods
        /// <summary>
        /// Folds the array into its most severe state using the order Error &gt; Offline &gt;
        /// Connecting &gt; Busy &gt; Idle &gt; Online &gt; None. Each case replaces the running
        /// value only when that value ranks lower, so the result is the highest-ranked element
        /// whatever its position. For example, {Online, Busy, Idle} sets Online, Busy replaces it,
        /// and Idle leaves Busy in place, so the result is Busy. An empty array returns None, and a
        /// null array throws NullReferenceException when the foreach starts.
        /// </summary>
        public static ComStates GetWorstComState(ComStates[] ComStatesArr)
        {
            var WorstComState = ComStates.None;
            foreach (var ComState in ComStatesArr)
            {
                switch (ComState)
                {
                    // Error is assigned without any check. No other case lists Error as
                    // replaceable, so once set it stays until the end.
                    case ComStates.Error:
                        WorstComState = ComState;
                        break;
                    // Offline replaces every state except Error.
                    case ComStates.Offline:
                        switch (WorstComState)
                        {
                            case ComStates.None:
                            case ComStates.Online:
                            case ComStates.Idle:
                            case ComStates.Busy:
                            case ComStates.Connecting:
                                WorstComState = ComState;
                                break;
                        }
                        break;
                    // Busy replaces only None, Online and Idle. It never replaces Connecting or
                    // Offline, which rank higher.
                    case ComStates.Busy:
                        switch (WorstComState)
                        {
                            case ComStates.None:
                            case ComStates.Online:
                            case ComStates.Idle:
                                WorstComState = ComState;
                                break;
                        }
                        break;
                    case ComStates.Idle:
                        switch (WorstComState)
                        {
                            case ComStates.None:
                            case ComStates.Online:
                                WorstComState = ComState;
                                break;
                        }
                        break;
                    // Connecting is missing from its own list and from the Busy and Idle lists, so
                    // a later Connecting does not replace Offline or Error.
                    case ComStates.Connecting:
                        switch (WorstComState)
                        {
                            case ComStates.None:
                            case ComStates.Online:
                            case ComStates.Idle:
                            case ComStates.Busy:
                                WorstComState = ComState;
                                break;
                        }
                        break;
                    // Online ranks just above None and replaces only None.
                    case ComStates.Online:
                        if (WorstComState == ComStates.None)
                            WorstComState = ComState;
                        break;
                    // The only value that reaches this branch is None, and it never changes the
                    // running result.
                    default:
                        break;
                }
            }

            return WorstComState;
        }

        #endregion

        public struct Formats
        {
            /// <summary>
            /// Day, month and four-digit year with leading zeros, joined by dots.
            /// </summary>
            public const string Date = "dd.MM.yyyy";
            public const string ShortDate = "dd.MM";
            /// <summary>
            /// "hh" is the 12-hour specifier and there is no "tt", so 14:30:05 formats as
            /// "02:30:05" with no AM/PM marker. The same applies to ShortTime and LongTime.
            /// </summary>
            public const string Time = "hh:mm:ss";
            public const string ShortTime = "hh:mm";
            /// <summary>
            /// "fff" adds milliseconds as three digits, so 9:05:07.042 formats as "09:05:07.042".
            /// </summary>
            public const string LongTime = "hh:mm:ss.fff";
        }

        public struct Delimiter
        {
            /// <summary>
            /// A one-character string, so string.Split and string.Join can use it directly with a
            /// string overload.
            /// </summary>
            public const string ParameterList = ",";
        }

        public struct FileExtension
        {
            /// <summary>
            /// Each extension includes the leading dot, so plain concatenation works: "Defaults" +
            /// Parameter gives "Defaults.ini".
            /// </summary>
            public const string Config = ".conf";
            public const string Parameter = ".ini";
            public const string Rules = ".txt";
            public const string OMRFormDef = ".bg";
            public const string OCRFormDef = ".ocr";
        }

        public struct Origins
        {
            public const string QualitySafeGuardian = "CSS";
        }
        /// <summary>
        /// All is 0, so a default ConfigFileType value is All.
        /// </summary>
        public enum ConfigFileType
        {
            All,
            SystemFile,
            SettingsFile,
            PrinterFile,
            ProtectedFile
        }
        /// <summary>
        /// Used for file dialogs to specify the content of a config file
        /// </summary>
        public enum ConfigFileContentType
        {
            IniConfig,
            RulesConfig,
            XMLConfig
        }
        /// <summary>
        /// Used for config control to specify the base directory navigated to by the file dialog
        /// </summary>
        public enum ConfigDirectoryType
        {
            Main,
            Database,
            System,
            Application
        }

        #region UI enumeration
        /// <summary>
        /// enumeration of all sex adequate display prints (NOT enumeration from or for the database)
        /// </summary>
        public enum Sex
        {
            /// <summary>
            /// Several letters share one value: M and H are both 1, and W, F and D are all 2.
            /// Enum.Parse("H") therefore equals Sex.M. Turning the value 1 back into text may
            /// return either name, so letter round trips are not guaranteed.
            /// </summary>
            U = 0, //		unbekannt
            M = 1, //		männlich
            H = 1, //		männlich
            W = 2, //		weiblich
            F = 2, //      weiblich
            D = 2, //      weiblich
            K = 3, //      keine Angabe
            E = 3, //      keine Angabe
            C = 3, //      keine Angabe
            B = 3, //      keine Angabe
        }
        #endregion

        public struct Win32
        {
            /// <summary>
            /// This const is used to get the screen resolution up in win32 api calls
            /// </summary>
            public const int LOGPIXELSX = 88;

            /// <summary>
            /// This const is used to get the screen resolution up in win32 api calls
            /// </summary>
            public const int LOGPIXELSY = 90;

            /// <summary>
            /// These numbers are Win32 GetDeviceCaps index values, like LOGPIXELSX and LOGPIXELSY
            /// above, and are passed as that call's index argument.
            /// </summary>
            public const int PHYSICALWIDTH = 110;
            public const int PHYSICALHEIGHT = 111;
            public const int PHYSICALOFFSETX = 112;
            public const int PHYSICALOFFSETY = 113;
            public const int DESKTOPVERTRES = 117;
            public const int DESKTOPHORZRES = 118;

            /// <summary>
            /// These are ShowWindow command values. Some names share a value as aliases: SW_NORMAL
            /// and SW_SHOWNORMAL are both 1, SW_MAXIMIZE and SW_SHOWMAXIMIZED are both 3, and
            /// SW_MAX equals SW_FORCEMINIMIZE at 11.
            /// </summary>
            public const int SW_NORMAL = 1;
            public const int SW_SHOW = 5;
            public const int SW_MAXIMIZE = 3;
            public const int SW_MINIMIZE = 6;
            public const int SW_HIDE = 0;
            public const int SW_SHOWMAXIMIZED = 3;
            public const int SW_SHOWMINIMIZED = 2;
            public const int SW_SHOWMINNOACTIVE = 7;
            public const int SW_SHOWNA = 8;
            public const int SW_SHOWNOACTIVATE = 4;
            public const int SW_SHOWNORMAL = 1;
            public const int SW_RESTORE = 9;
            public const int SW_SHOWDEFAULT = 10;
            public const int SW_FORCEMINIMIZE = 11;
            public const int SW_MAX = 11;
            /// <summary>
            /// This is a window message ID. It shares the number 11 with SW_FORCEMINIMIZE but is
            /// used with a different call, so the two are not interchangeable.
            /// </summary>
            public const int WM_SETREDRAW = 11;
            public const int WM_SYSCOMMAND = 0x0112;
            /// <summary>
            /// SC_CLOSE goes in the wParam of a WM_SYSCOMMAND message.
            /// </summary>
            public const int SC_CLOSE = 0xF060;

            /// <summary>
            /// These are GetWindow relation values from 0 to 6. GW_CHILD is 5.
            /// </summary>
            public const int GW_HWNDFIRST = 0;
            public const int GW_HWNDLAST = 1;
            public const int GW_HWNDNEXT = 2;
            public const int GW_HWNDPREV = 3;
            public const int GW_OWNER = 4;
            public const int GW_CHILD = 5;
            public const int GW_ENABLEDPOPUP = 6;
        }

        /// <summary>
        /// Shown one after another and repeated, the four characters draw a turning bar. An index
        /// taken modulo Curl.Length (4) steps through them in a cycle.
        /// </summary>
        public static char[] Curl = new char[]{'-', '\\', '|', '/'};

        public struct StringTable
        {
            public struct Messaging
            {
                /// <summary>
                /// The two dividers and the two application banners are strings of the same width,
                /// so log blocks line up.
                /// </summary>
                public const string MessageDevider = "--------------------------------------------------------------------------------";
                public const string ErrorMessageDevider = "################################################################################";
                public const string AppStartDevider = "****************************** Application Start *******************************";
                public const string AppFinishDevider = "**************************** Application finished ******************************";

                public const string MsgEmergencyShutDown = "### emergency shutdown interfaces due to database error";
                public const string MsgCrticalError = "### critical error on databse action detected";
                /// <summary>
                /// The {0} placeholder is filled by string.Format, so MsgErrorCode with 5 gives
                /// "### ErrorCode: 5".
                /// </summary>
                public const string MsgErrorCode = "### ErrorCode: {0}";
                public const string MsgDbErrorCode = "### DBErrorCode: {0}";
                public const string MsgDbError = "### DbError: {0}";
            }

            public struct TranslationResources
            {
                public const string FileNotFoundConfig = "fileNotFoundConfig";
                public const string FileNotFoundIni = "fileNotFoundIni";
            }

            public struct LogError
            {
                /// <summary>
                /// string.Format(Function, "Load", "done") gives "[Load] - done". LogException and
                /// LogDebug.Function use the same pattern.
                /// </summary>
                public const string Function = "[{0}] - {1}";
            }

            public struct LogException
            {
                public const string Function = "[{0}] - {1}";
            }

            public struct LogDebug
            {
                public const string Function = "[{0}] - {1}";
                public const string Process = "[{0}] - {1}";
                /// <summary>
                /// With "Load" and "save", Action gives "[Load] action - save" and UserAction gives
                /// "[Load] user action - save".
                /// </summary>
                public const string Action = "[{0}] action - {1}";
                public const string UserAction = "[{0}] user action - {1}";
            }

            public struct LogReturn
            {
                /// <summary>
                /// With "Load" and 5, this gives "[Load] - returned: 5".
                /// </summary>
                public const string Function = "[{0}] - returned: {1}";
            }

            public struct Applications
            {
                public const string SCAN = "SCAN";
                public const string SCANTray = "SCANTray";
                public const string BelegeIniConverter = "BelegeIniConverter";
                public const string SampleRegister = "SampleRegister";
            }

            public struct Dialogs
            {
                public const string Caption = "caption";
            }
        }

        /// <summary>
        /// Four-digit tag identifiers kept as strings. They are not in numeric order (8432 comes
        /// after 8522), so check the whole list before adding a value to avoid a duplicate.
        /// </summary>
        public struct StandardTags
        {
            public const string OrderNumber = "8310";
            public const string DfueNumber = "8311";
            public const string Analysis = "8410";
            public const string SampleType = "8428";
            public const string SampleIndex = "8429";
            public const string SampleName = "8430";
            public const string SampleSpecifics = "8431";
            public const string Order = "8434";
            public const string CollectionAmount = "8520";
            public const string CollectionTime = "8522";
            public const string PurchaseDate = "8432";
            public const string PurchaseTime = "8433";
            public const string RequestDate = "9103";
            public const string SetType = "8000";
            public const string SetEnd = "8001";
            public const string SetLength = "8100";
            public const string ObjectIdent = "8002";
            public const string ObjectEnd = "8003";
            public const string SetTotalLength = "9202";
            public const string CheckSum = "9300";
        }

        public struct InternalTags
        {
            /// <summary>
            /// In most members the string value equals the field name. The DIMUS and LABACCESS
            /// archive keys below are the exception.
            /// </summary>
            public const string INT_FORMID = "INT_FORMID";
            public const string INT_FORMNUMBER = "INT_FORMNUMBER";
            public const string INT_FORMVERSION = "INT_FORMVERSION";
            public const string INT_TECHNICALVERSION = "INT_TECHNICALVERSION";
            
            public const string INT_DAYCOUNT = "INT_DAYCOUNT";
            public const string INT_CONTINUOUSCOUNT = "INT_CONTINUOUSCOUNT";

            public const string INT_PRIORITY = "INT_PRIORITY";
            public const string INT_FORMSECURITY = "INT_FORMSECURITY";
            
            public const string INT_SCANID = "INT_SCANID";
            public const string INT_SCANNERID = "INT_SCANNERID";
            public const string INT_JOBGROUP = "INT_JOBGROUP";
            public const string INT_JOB = "INT_JOB";
            public const string INT_JOBSIGNTAG = "INT_JOBSIGNTAG";
            public const string INT_EXPORTFLAG = "INT_EXPORTFLAG";
            public const string INT_ORDERBARCODE = "INT_ORDERBARCODE";
            public const string INT_CHANGEDORDERBC = "INT_CHANGEDORDERBC";

            public const string INT_STACK = "INT_STACK";
            public const string INT_STACKPOS = "INT_STACKPOS";
            public const string INT_STACKBC = "INT_STACKBC";

            public const string INT_JOBGROUPCAPTION = "INT_JOBGROUPCAPTION";
            public const string INT_JOBCAPTION = "INT_JOBCAPTION";

            public const string INT_ORDERBCPAGE = "INT_ORDERBCPAGE";
            public const string INT_SCANSPLITNUMBER = "INT_SCANSPLITNUMBER";
            public const string INT_PAGECOUNT = "INT_PAGECOUNT";
            public const string INT_STACKINFO = "INT_STACKINFO";
            public const string INT_LASTFORM = "INT_LASTFORM";

            public const string INT_SCANDATE = "INT_SCANDATE";
            public const string INT_SCANTIME = "INT_SCANTIME";
            public const string INT_ORIGINALSCANDATE = "INT_ORIGINALSCANDATE";
            public const string INT_ORIGINALSCANTIME = "INT_ORIGINALSCANTIME";
            public const string INT_SCANUSER = "INT_SCANUSER";
            public const string INT_SCANCOMPUTER = "INT_SCANCOMPUTER";
            public const string INT_SCANDOMAIN = "INT_SCANDOMAIN";
            public const string INT_SCANSITE = "INT_SCANSITE";

            public const string INT_DPI = "INT_DPI";
            public const string INT_DPICOLOR = "INT_DPICOLOR";
            public const string INT_DPISCAN = "INT_DPISCAN";

            public const string INT_QUALITYSAFEGUARDIAN_PAGE = "INT_QUALITYSAFEGUARDIAN_PAGE";

            //barcode
            public const string INT_BCOK = "INT_BCOK";
            public const string INT_BCNOTOK = "INT_BCNOTOK";

            //DuplicateTest
            public const string INT_CHECKDUPLICATEENABLED = "INT_CHECKDUPLICATEENABLED";
            public const string INT_CHECKDUPLICATEDAYRANGE = "INT_CHECKDUPLICATEDAYRANGE";

            public const string INT_USEDBARCODEINI = "INT_USEDBARCODEINI";
            public const string INT_EXPORTINIFILE = "INT_EXPORTINIFILE";
            public const string INT_TIFFFOLDER = "INT_TIFFFOLDER";
            public const string INT_IMAGENAME = "INT_IMAGENAME";

            public const string INT_SAMPLEID = "INT_SAMPLEID";
            public const string INT_CHANGEDSAMPLEID = "INT_CHANGEDSAMPLEID";
            public const string INT_SAMPLETYPE = "INT_SAMPLETYPE";
            public const string INT_SAMPLEANALYSIS = "INT_SAMPLEANALYSIS";
            public const string INT_SAMPLENAME = "INT_SAMPLENAME";
            public const string INT_SAMPLEIDLIS = "INT_SAMPLEIDLIS";
            public const string INT_SAMPLECOUNT = "INT_SAMPLECOUNT";

            public const string INT_SAMPLETRIGGER = "INT_SAMPLETRIGGER";
            public const string INT_SAMPLEREGISTER = "INT_SAMPLEREGISTER";
            public const string INT_SAMPLEEXPORT = "INT_SAMPLEEXPORT";
            public const string INT_TARGETBIN = "INT_TARGETBIN";

            public const string INT_HASEXPORTEDORDER = "INT_HASEXPORTEDORDER";
            public const string INT_ORDEREXPORTED = "INT_ORDEREXPORTED";
            public const string INT_REGISTERED = "INT_REGISTERED";
            public const string INT_FIRSTREGISTERED = "INT_FIRSTREGISTERED";
            
            public const string INT_SENDER = "INT_SENDER";
            public const string INT_DEPARTMENT = "INT_DEPARTMENT";
            public const string INT_RECEPTION = "INT_RECEPTION";

            public const string INT_NOAPPENDFORMS = "INT_NOAPPENDFORMS";

            public const string INT_INTERFACETYPE = "INT_INTERFACETYPE";
            public const string INT_VERSIONSCAN = "INT_VERSIONSCAN";
            public const string INT_VERSIONTUBEREGISTER = "INT_VERSIONTUBEREGISTER";
            public const string INT_VERSIONLDTIMPORT = "INT_VERSIONLDTIMPORT";
            public const string INT_VERSIONHTCSIMPORT = "INT_VERSIONHTCSIMPORT";
            public const string INT_VERSIONLABORDERIMPORT = "INT_VERSIONLABORDERIMPORT";
            public const string INT_VERSIONSTARNETIMPORT = "INT_VERSIONSTARNETIMPORT";
            public const string INT_VERSIONCSVIMPORT = "INT_VERSIONCSVIMPORT";
            public const string INT_VERSIONHL7IMPORT = "INT_VERSIONHL7IMPORT";
            public const string INT_VERSIONSORTPROIMPORT = "INT_VERSIONSORTPROIMPORT";
            public const string INT_VERSIONLABACCESSIMPORT = "INT_VERSIONLABACCESSIMPORT";

            public const string INT_SORTRULE = "INT_SORTRULE";
            public const string INT_CALCULATEDTARGETBIN = "INT_CALCULATEDTARGETBIN";
            public const string INT_CALCULATEDTARGETBINCAPTION = "INT_CALCULATEDTARGETBINCAPTION";
            public const string INT_TARGETBINCAPTION = "INT_TARGETBINCAPTION";

            public const string INT_REGISTERSAMPLE = "INT_REGISTERSAMPLE"; 

            public const string INT_DIMUSMESSAGEDATA = "INT_DIMUSMESSAGEDATA";
            /// <summary>
            /// The value here is "INT_DIMUSARCHIVFILE", while the field on the next line,
            /// INT_DIMUSARCHIVPATH, holds "INT_DIMUSARCHIVFILEPATH". Code that matches on text must
            /// use the value, not the field name.
            /// </summary>
            public const string INT_DIMUSARCHIVFILEPATH = "INT_DIMUSARCHIVFILE";
            public const string INT_DIMUSARCHIVPATH = "INT_DIMUSARCHIVFILEPATH";
            public const string INT_DIMUSARCHIVFILENAME = "INT_DIMUSARCHIVFILENAME";
            public const string INT_DIMUSERROR = "INT_DIMUSERROR";
            public const string INT_DIMUSERRORCODE = "INT_DIMUSERRORCODE";
            public const string INT_DIMUSERRORCODENAME = "INT_DIMUSERRORCODENAME";
            public const string INT_DIMUSERRORMESSAGE = "INT_DIMUSERRORMESSAGE";

            public const string INT_LABACCESSARCHIVFILENAME = "INT_LABACCESSARCHIVFILENAME";
            /// <summary>
            /// As with the DIMUS keys, INT_LABACCESSARCHIVPATH holds "...FILEPATH" and
            /// INT_LABACCESSARCHIVFILEPATH holds "...FILE". Swapping the field names would swap the
            /// keys.
            /// </summary>
            public const string INT_LABACCESSARCHIVPATH = "INT_LABACCESSARCHIVFILEPATH";
            public const string INT_LABACCESSARCHIVFILEPATH = "INT_LABACCESSARCHIVFILE";


            public const string INT_REGISTEREDEVENT = "INT_REGISTEREDEVENT";
            public const string INT_REGISTEREDSAMPLE = "INT_REGISTEREDSAMPLE";
            public const string INT_SAMPLEPROPERTIES = "INT_SAMPLEPROPERTIES";

            public const string INT_SAMPLEREGISTERMODE = "INT_SAMPLEREGISTERMODE";

            public const string INT_HCTSMESSAGE = "INT_HCTSMESSAGE";

            public const string INT_SORTPROMESSAGE = "INT_SORTPROMESSAGE";

            public const string INT_LANG = "INT_LANG";
            /// <summary>
            /// INT_LANG and INT_LANGUAGE are two separate keys, not aliases.
            /// </summary>
            public const string INT_LANGUAGE = "INT_LANGUAGE";

            public const string INT_EXPORTDATE = "INT_EXPORTDATE";
            public const string INT_EXPORTTIME = "INT_EXPORTTIME";

            public const string INT_PAGEWIDTH = "INT_PAGEWIDTH";
            public const string INT_PAGEHEIGHT = "INT_PAGEHEIGHT";

        }

        public struct ApplicationUpdaterParams
        {
            /// <summary>
            /// Upper-case parameter names. The updater jobs below follow the same style.
            /// </summary>
            public const string WorkDirectory = "WORKDIRECTORY";
            public const string SystemDirectory = "SYSTEMDIRECTORY";
            public const string Ident = "IDENT";
            public const string Job = "JOB";
            public const string ApplicationName = "APPLICATIONNAME";
            public const string ResetUpdateDirectory = "RESETUPDATEDIRECTORY";
            public const string StartApplication = "STARTAPPLICATION";
        }
        public struct ApplicationUpdaterJobs
        {
            public const string CheckForUpdate = "CHECKFORUPDATE";
            public const string DoUpdate = "DOUPDATE";
            public const string ResetUpdate = "RESETUPDATE";
        }

        public enum ApplicationUpdaterResult
        {
            /// <summary>
            /// Successful is 0, so a default ApplicationUpdaterResult value is Successful.
            /// </summary>
            Successful,
            Error,
            Info,
            DoUpdate,
            ForceUpdate
        }

	    #region enum

        /// <summary>
        /// Numbering starts at 1, so the default value 0 matches neither BEGIN nor END.
        /// </summary>
        public enum SampleIndexPostions
        {
            BEGIN = 1,
            END = 2
        }

	    public enum SampleRegisterModes
	    {
		    /// <summary>
		    /// NONE is 0 and is the default value of SampleRegisterModes.
		    /// </summary>
		    NONE,
		    REGISTER,
		    STORNO
	    }

        /// <summary>
        /// Lists the same three files as ProtectedFiles, starting with DefaultScannerSettings at 0.
        /// </summary>
        public enum ePrototectedFiles
        {
            DefaultScannerSettings,
            KVK,
            DIMUS
        }
	    #endregion
	}
}
