/*
 * Routes resource string lookups to Localization.GetString, using a group name taken from the
 * resource base name when one can be found.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Text;

namespace Pelretro
{
    public class PelretroResourceManager : ResourceManager
    {
        public PelretroResourceManager(string Name, Assembly Assembly) : base(Name, Assembly)
        {
        }

        public override string GetString(string Name)
        {
            return GetString(Name, null);
        }
        public override string GetString(string Name, CultureInfo Culture)
        {
            string[] names = base.BaseName.Split(new char[] { '.' });
            string msgName = "";
            // A base name without a dot leaves msgName empty, so the lookup uses the key alone.
            if (names.Length > 1)
            {
                // Drops the first character of the last segment, e.g. "App.Res.XStrings" gives
                // "Strings".
                msgName = names[names.Length - 1].Remove(0, 1);
            }

            if (string.IsNullOrEmpty(msgName))
            {
                return Localization.GetString(Name);
            }
            else
            {
                return Localization.GetString(msgName, Name);
            }
        }
    }
}
