/*
 * Defines the fixed set of supported languages as singleton Language objects. Each static instance
 * adds itself to KnownLanguages when created, so the list holds them in declaration order.
 * Explicit conversions map between a Language and its ordinal number or two-letter sign, and
 * lookups that match nothing return Default (English) instead of failing.
 */
namespace Pelretro
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using static System.Convert;

    public class Translation
    {
        [DebuggerDisplay("{this.displayName,nq}")]
        public class Language
        {
            public static List<Language> KnownLanguages => knownLanguages;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static List<Language> knownLanguages = new List<Language>();

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private int ordinalNumber;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string sign;

            public string Sign => this.sign;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string displayName;

            public string DisplayName => this.displayName;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string translatedDisplayName;

            public string TranslatedDisplayName => this.translatedDisplayName;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string translationUserIniSectionName;

            public string TranslationUserIniSectionName => this.translationUserIniSectionName;

            /// <summary>
            /// The enum value becomes ordinalNumber and its name becomes DisplayName, so reordering
            /// members changes the numbers that the int conversions produce and accept.
            /// </summary>
            public enum LanguageEnum
            {
                English,
                German,
                French,
                Italian,
                Mongolian,
            }

            public static Language English = new Language(LanguageEnum.English, "en", "English", "ENGLISH");
            public static Language German = new Language(LanguageEnum.German, "de", "Deutsch", "DEUTSCH");
            public static Language French = new Language(LanguageEnum.French, "fr", "Français", "FRANCAIS");
            public static Language Italian = new Language(LanguageEnum.Italian, "it", "Italiano", "ITALIANO");
            public static Language Mongolian = new Language(LanguageEnum.Mongolian, "mn", "Монгол Хэл", "МОНГОЛ ХЭЛ");
            /// <summary>
            /// These aliases point at existing instances. They create nothing and are not added to
            /// KnownLanguages.
            /// </summary>
            public static Language Default = English;
            public static Language Integrated = German;

            /// <summary>
            /// Private, so the set is exactly the instances declared here, and each construction
            /// appends to knownLanguages.
            /// </summary>
            private Language(LanguageEnum languageEnum, string sign, string translatedDisplayName, string translationUserIniSectionName)
            {
                this.ordinalNumber = (int)languageEnum;
                this.sign = sign;
                this.displayName = languageEnum.ToString();
                this.translatedDisplayName = translatedDisplayName;
                this.translationUserIniSectionName = translationUserIniSectionName;
                knownLanguages.Add(this);
            }

            public static explicit operator int(Language language) =>
                language.ordinalNumber;

            public static explicit operator string(Language language) =>
                language.sign;

            /// <summary>
            /// Linear search by ordinal: (Language)3 yields Italian, while 7 yields English as
            /// Default.
            /// </summary>
            public static explicit operator Language(int languageOrdinalNumber)
            {
                foreach (Language language in knownLanguages)
                    if (language.ordinalNumber == languageOrdinalNumber)
                        return language;
                return Default;
            }

            /// <summary>
            /// Case-insensitive sign match, so "FR" yields French. A null or unknown sign returns
            /// Default.
            /// </summary>
            public static explicit operator Language(string languageSign)
            {
                foreach (Language language in knownLanguages)
                    if (language.sign.Equals(languageSign, StringComparison.InvariantCultureIgnoreCase))
                        return language;
                return Default;
            }
        }
    }
}
