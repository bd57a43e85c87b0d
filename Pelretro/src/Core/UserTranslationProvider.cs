/*
 * Looks up translated strings in ini configurations. A per-application ini, registered by
 * application name, is tried first, then a general ini. The language section comes from the
 * current thread's UI culture, walking up parent cultures until a known language is found. The
 * Localize methods walk control and menu trees and set each Text from Localization.GetString by
 * item name, preferring the application-specific value. Until an ini is registered through
 * SetTranslationUserIni or AddAppTranslationUserIni, the lookups here return empty strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Pelretro.Config;
using Pelretro.Controls;
using static Pelretro.Translation;

namespace Pelretro.Core
{
    public class UserTranslationProvider : ITranslationProvider
    {
        /// <summary>
        /// Static, so one lock is shared by every instance; it serialises ini reads and changes to
        /// the dictionary and general ini.
        /// </summary>
        private static object userIniLock = new object();

        #region "properties"

        /// <summary>
        /// General fallback ini; it stays null until SetTranslationUserIni is called.
        /// </summary>
        private Pelretro.Config.IniConfig translationUserIni;
        /// <summary>
        /// Created on first AddAppTranslationUserIni; while it is null only the general ini is
        /// consulted.
        /// </summary>
        private Dictionary<string, Pelretro.Config.IniConfig> appTranslationUserInis;

        /// <summary>
        /// An empty result from the application ini falls through to the general ini. For example,
        /// if app "A" has no "bnOk" entry, the general value is returned, and "" if neither ini has
        /// it.
        /// </summary>
        public string GetValueFromTranslationFiles(string ApplicationName,
            Pelretro.Translation.Language Language,
            string ResourceName)
        {
            string ret = string.Empty;
            if (!string.IsNullOrEmpty(ApplicationName) && this.appTranslationUserInis != null)
            {
                //generic translation ini
                IniConfig tmpUserIni = null;
                // The lock covers only the following if statement. GetValueFromTranslationFile
                // takes the same lock again, which works because Monitor locks can be re-entered
                // by the thread that holds them.
                lock (userIniLock)
                if (this.appTranslationUserInis.TryGetValue(ApplicationName, out tmpUserIni))
                {
                    //try to find translation
                    if ((ret = this.GetValueFromTranslationFile(ResourceName, Language, tmpUserIni)) != string.Empty)
                        return ret;
                }
            }
            ret = this.GetValueFromTranslationFile(ResourceName, Language, translationUserIni);
            return ret;
        }
        /// <summary>
        /// Returns "" for a null ini and uses Language.Default for a null language. One leading and
        /// one trailing single quote are stripped: "'Hello'" becomes "Hello", and both "''" and "'"
        /// become "".
        /// </summary>
        public string GetValueFromTranslationFile(string Caption, Language language, IniConfig IniConfig)
        {
            lock (userIniLock)
            {
                if (IniConfig != null)
                {
                    if (language == null)
                        language = Language.Default;
                    string xRet = IniConfig.GetStringParamValue(language.TranslationUserIniSectionName, Caption);
                    if (xRet.StartsWith("'")) xRet = xRet.Remove(0, 1);
                    if (xRet.EndsWith("'")) xRet = xRet.Remove(xRet.Length - 1, 1);
                    if (xRet.Length == 0)
                        return "";
                    return xRet;
                }
                return "";
            }
        }
        public int CurrentUILanguageIndex
        {
            get
            {
                // Example: if "de-AT" converts to Language.Default, the parent "de" is tried next.
                // The loop stops at the invariant culture, whatever that converts to.
                System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentUICulture;
                Language lan = (Language)ci.Name;
                while (lan == Language.Default && (ci != System.Globalization.CultureInfo.InvariantCulture))
                {
                    ci = ci.Parent;
                    lan = (Language)ci.Name;
                }

                // The int value is used by GetString as the index into Language.KnownLanguages.
                return (int)lan;
            }
        }
        /// <summary>
        /// Re-registering a name replaces its earlier ini. A null ApplicationName makes the
        /// dictionary throw ArgumentNullException.
        /// </summary>
        public void AddAppTranslationUserIni(string ApplicationName, IniConfig IniConfig)
        {
            lock (userIniLock)
            {
                if (this.appTranslationUserInis == null)
                    this.appTranslationUserInis = new Dictionary<string, IniConfig>();
                IniConfig xDumpUserIni;
                if (this.appTranslationUserInis.TryGetValue(ApplicationName, out xDumpUserIni))
                    this.appTranslationUserInis.Remove(ApplicationName);
                this.appTranslationUserInis.Add(ApplicationName, IniConfig);
            }
        }
        /// <summary>
        /// Returns false and changes nothing when an ini is already set and ForceSet is false. This
        /// check runs outside the lock.
        /// </summary>
        public bool SetTranslationUserIni(IniConfig IniConfig, bool ForceSet)
        {
            if (this.translationUserIni != null && !ForceSet)
                return false;
            lock (userIniLock)
            {
                this.translationUserIni = IniConfig;
            }
            return true;
        }
        #endregion

        #region "interface ITranslationProvider"
        #region "GetString"
        /// <summary>
        /// Consults only the general ini, never an application ini.
        /// </summary>
        public string GetString(string ResourceName)
        {
            string ret = GetValueFromTranslationFile(ResourceName,
                Language.KnownLanguages[CurrentUILanguageIndex],
                this.translationUserIni);
            
            return ret;
        }
        /// <summary>
        /// Tries the application ini first, then the general one.
        /// </summary>
        public string GetString(string ApplicationName, string ResourceName)
        {

            string ret = GetValueFromTranslationFiles(ApplicationName,
                Language.KnownLanguages[CurrentUILanguageIndex],
                ResourceName);

            return ret;
        }

        /// <summary>
        /// Recurses into every child control with a non-null name, so the whole tree under
        /// FormControl is relabelled. If no application value exists, the general value is used; if
        /// neither exists, Text is left unchanged.
        /// </summary>
        public void LocalizeControls(string ApplicationName, Control FormControl)
        {
            //try to find  Text- Localization
            string tmpString = Localization.GetString(ApplicationName, FormControl.Name);
            if (tmpString != null)
                FormControl.Text = tmpString;
            else
                if (Localization.GetString(FormControl.Name) != null)
                    FormControl.Text = (Localization.GetString(ApplicationName, FormControl.Name) != null)
                        ? Localization.GetString(ApplicationName, FormControl.Name) : Localization.GetString(FormControl.Name);

            foreach (Control tmpControl in FormControl.Controls)
            {
                if (tmpControl.Name != null)
                {
                    // go deeper
                    LocalizeControls(ApplicationName, tmpControl);
                }
            }
        }
        public void LocalizeMenuItems(string ApplicationName, MenuStrip MainMenu)
        {

            // OfType keeps only menu items, so separators and other top-level strip items are
            // skipped.
            foreach (ToolStripMenuItem tmpStripMenuItem in MainMenu.Items.OfType<ToolStripMenuItem>())
            {

                // try to find app- specific text
                string menuString = Localization.GetString(ApplicationName, tmpStripMenuItem.Name);
                if (menuString != null)
                    tmpStripMenuItem.Text = menuString;
                else
                {
                    // no app- specific text found, try with general text
                    menuString = Localization.GetString(tmpStripMenuItem.Name);
                    if (menuString != null)
                        tmpStripMenuItem.Text = menuString;
                }

                // dropdown menuitems has also to be localized
                if (tmpStripMenuItem.HasDropDownItems)
                {
                    // Drop-down levels are handled recursively by localizeMenuDropDownItem.
                    this.localizeMenuDropDownItem(ApplicationName, tmpStripMenuItem);
                }
            }
        }

        /// <summary>
        /// Every item is cast to ToolStripItem and relabelled, separators included. Unlike the
        /// MenuStrip overload, it does not descend into drop-downs.
        /// </summary>
        public void LocalizeMenuItems(string ApplicationName, ContextMenuStrip MainMenu)
        {
            foreach (var tmpStripMenuItem in MainMenu.Items)
            {
                // try to find app- specific text
                string menuString = Localization.GetString(ApplicationName, ((ToolStripItem)tmpStripMenuItem).Name);
                if (menuString != null)
                    ((ToolStripItem)tmpStripMenuItem).Text = menuString;
                else
                {
                    // no app- specific text found, try with general text
                    menuString = Localization.GetString(((ToolStripItem)tmpStripMenuItem).Name);
                    if (menuString != null)
                        ((ToolStripItem)tmpStripMenuItem).Text = menuString;
                }
            }
        }         
        #endregion

        #endregion

        #region "private"
        /// <summary>
        /// Types are matched exactly with GetType().Equals, so a subclass of ToolStripMenuItem
        /// falls into the else branch. Combo boxes and text boxes are skipped. Spin and radio
        /// buttons get only the general text, and any other item type is left unchanged.
        /// </summary>
        private void localizeMenuDropDownItem(string ApplicationName, ToolStripMenuItem MenuItem)
        {
            // subitems of menuitems has to be localized as well (go deeper)
            if (MenuItem.HasDropDownItems)
            {
                for (int i = 0; i < MenuItem.DropDownItems.Count; i++)
                {
                    // real menuitem
                    if (MenuItem.DropDownItems[i].GetType().Equals(typeof(ToolStripMenuItem)))
                    {
                        string menuString = Localization.GetString(ApplicationName, MenuItem.DropDownItems[i].Name);

                        if (menuString != null)
                            MenuItem.DropDownItems[i].Text = menuString;
                        else
                        {
                            // no app- specific text found, try with general text
                            menuString = Localization.GetString(MenuItem.DropDownItems[i].Name);
                            if (menuString != null)
                                MenuItem.DropDownItems[i].Text = menuString;
                        }

                        // Recurses once per nesting level; the callee checks HasDropDownItems
                        // itself.
                        this.localizeMenuDropDownItem(ApplicationName, (ToolStripMenuItem)MenuItem.DropDownItems[i]);
                    }
                    else
                        if (!MenuItem.DropDownItems[i].GetType().Equals(typeof(ToolStripComboBox))   // ignore combobox
                            && !MenuItem.DropDownItems[i].GetType().Equals(typeof(ToolStripTextBox)) // ignore textbox
                            )
                        {
                            // special types: spinner and radio
                            if (MenuItem.DropDownItems[i].GetType().Equals(typeof(ToolStripSpinButton)) ||
                                MenuItem.DropDownItems[i].GetType().Equals(typeof(ToolStripRadioButton)))
                            {
                                string menuString = Localization.GetString(
                                    MenuItem.DropDownItems[i].Name);
                                if (menuString != null)
                                    MenuItem.DropDownItems[i].Text = menuString;
                            }
                        }
                }
            }
        }
        #endregion
    }
}
