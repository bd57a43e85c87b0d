using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Pelretro.Config;
using Pelretro.Core;
using static Pelretro.Translation;

namespace Pelretro.ScanTools
{
    /// <summary>
    /// What the controls and dialogs of the ScanTools use of CoreLib: the core part's drawing
    /// helpers (inherited), shortened texts, the window in front and the user translation files.
    /// </summary>
    public partial class CoreLib : Pelretro.CoreLib
    {
        /// <summary>
        /// The translation ini files of the system folder: Translation.User.ini and
        /// Translation.FieldNames.ini (their local copies).
        /// </summary>
        public enum TranslationConfigType
        {
            USER,
            FIELDNAMES
        }

        public CoreLib() : this(null)
        {
        }

        /// <summary>
        /// Text as it fits into Width pixels in Font: cut at the end and closed by "..." when it is
        /// wider.
        /// </summary>
        public string AutoEllipseString(string Text, int Width, Font Font)
        {
            if (string.IsNullOrEmpty(Text) || TextRenderer.MeasureText(Text, Font).Width <= Width)
                return Text;
            const string ellipsis = "...";
            for (int length = Text.Length - 1; length > 0; length--)
            {
                string shortened = Text.Substring(0, length) + ellipsis;
                if (TextRenderer.MeasureText(shortened, Font).Width <= Width)
                    return shortened;
            }
            return ellipsis;
        }

        /// <summary>
        /// Brings Form to the front and activates it, at once or when it is first shown.
        /// </summary>
        public static void SetForegroundWindowEx(Form Form)
        {
            if (Form.IsHandleCreated && Form.Visible)
            {
                Form.BringToFront();
                Form.Activate();
            }
            else
            {
                Form.Shown += (sender, e) => { Form.BringToFront(); Form.Activate(); };
            }
        }

        public string GetStringFromTranslationFile(string Text, TranslationConfigType ConfigType)
        {
            return this.GetStringFromTranslationFile(Text, null, ConfigType);
        }

        /// <summary>
        /// Text translated by the owner's translation file of ConfigType in the section of
        /// Language (the default language when null); Text itself when the owner is no
        /// ModuleConfig, the file is missing or holds no translation.
        /// </summary>
        public string GetStringFromTranslationFile(string Text, Language Language, TranslationConfigType ConfigType)
        {
            ModuleConfig moduleConfig = this.owner as ModuleConfig;
            if (moduleConfig == null || string.IsNullOrEmpty(Text))
                return Text;
            string fileName = ConfigType == TranslationConfigType.USER ? Resources.TranslationUserIniLocal : Resources.TranslationFieldNamesIniLocal;
            ConfigFile configFile = moduleConfig.SystemFiles?.GetConfigFileByFilename(fileName, true);
            if (configFile == null || !File.Exists(configFile.LocalFileName))
                return Text;
            IniConfig translationIni = new IniConfig();
            translationIni.LoadConfig(configFile.LocalFileName, false);
            string translated = new UserTranslationProvider().GetValueFromTranslationFile(Text, Language, translationIni);
            return translated.Length == 0 ? Text : translated;
        }
    }
}
