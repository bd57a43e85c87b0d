/*
 * Holds an ordered list of configuration parameters grouped by INI section, with the INI comment
 * lines that surround them, and moves both between this list and an IniConfig. The list's own
 * entries serve as defaults and templates. FillListWithIni reads each value from the INI and
 * expands "{0}" templates into numbered entries ("1.Name", "2.Name") up to the section's Count,
 * with "{1}" sub-arrays sized by a preceding ".count" value. CheckAgainstDefaultList instead
 * aligns already loaded entries with a default list and reports unsupported, duplicate and missing
 * ones. Both rebuild the list through exchangeOrdered, which regroups indexed entries by index
 * within a section. rememberComments records comment lines while reading, and ToIniConfig writes
 * them back around the parameters.
 */
using Pelretro.Config;
using Pelretro.Messaging;
using static Pelretro.Translation;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

namespace Pelretro.ScanTools
{
    [Serializable]
    public class ParamList : List<ParamDef>
    {
        /// <summary>
        /// One comment line from an INI file, keyed to where it was found: the SectionName and
        /// ParamName of the parameter it precedes, an empty ParamName for a section-level comment,
        /// and both empty for comments that ToIniConfig writes at the top.
        /// </summary>
        [Serializable]
        public class Comment
        {
            public string SectionName { get; set; }
            public string ParamName { get; set; }
            public string Content { get; set; }

            public Comment(string SectionName, string ParamName, string Content) {
                this.SectionName = SectionName;
                this.ParamName = ParamName;
                this.Content = Content;
            }

        }

        /// <summary>
        /// return a new ParamList with cloned content
        /// </summary>
        /// <returns></returns>
        public ParamList Clone()
        {
            // Resolves to the (source, sectionsToClone) constructor with no sections, so every
            // ParamDef is cloned; Comments are not copied, as neither constructor touches them.
            return new ParamList(this);
        }

        /// <summary>
        /// Appended to by rememberComments, which never clears it, and read by ToIniConfig to place
        /// comment lines around the parameters.
        /// </summary>
        public List<Comment> Comments = new List<Comment>();
        #region Constructors
        /// <summary>
        /// default constructor
        /// </summary>
        public ParamList() { }

        /// <summary>
        /// Clone another ParamList and select which sections (none to use all) to be cloned (otherwise all will be used)
        /// </summary>
        /// <param name="source"></param>
        /// <param name="sectionsToClone"></param>
        public ParamList(ParamList source, params string[] sectionsToClone)
        {
            foreach (ParamDef def in source)
            {
                // An empty filter keeps every entry; otherwise the section must equal one of the
                // given names exactly, with case, unlike the case-insensitive lookups elsewhere in
                // this class.
                if (sectionsToClone.Length == 0 || sectionsToClone.Contains(def.SectionName))
                {
                    this.Add(def.Clone()); //create new object for list
                }
            }
        }

        /// <summary>
        /// Takes all the entries from newer ParamLists as new ParamLists with cloned content
        /// </summary>
        /// <param name="sources"></param>
        public ParamList(params ParamList[] sources)
        {
            // Entries are appended source by source in order, so names that occur in several
            // sources are all kept; Comments of the sources are not copied.
            foreach (ParamList source in sources)
            {
                foreach (ParamDef def in source)
                {
                    this.Add(def.Clone()); //create new object for list
                }
            }
        }

        public void CreateFromIniConfig(IniConfig IniConfig)
        {
            // A null config leaves both the list and Comments unchanged.
            if (IniConfig!=null)
            {
                // Every non-comment line becomes a String-typed ParamDef holding its raw text, in
                // file order, with no default list involved; the comment lines are then gathered
                // separately into Comments.
                foreach (IniConfig.Line line in IniConfig.GetLines())
                {
                    if (!line.Comment)
                    {
                        ParamDef newDef = new ParamDef(line.Section, line.ParamName, line.ParamValue, false, ParamDef.ParamTypes.String, null);
                        this.Add(newDef);
                    }
                }

                rememberComments(this.Comments, IniConfig);
            }
        }
        #endregion

        #region Methods

        public bool CheckActualContentAgainstOtherParamList(ParamList compareList)
        {
            // Returns false at the first entry of compareList with no counterpart here, and true
            // otherwise, including when compareList is empty. An entry counts as found when its
            // ParamValue.Equals call returns true for any element of this list; the inner loop
            // keeps scanning after a hit.
            foreach (ParamDef listParam in compareList)
            {
                bool found = false;
                foreach (ParamDef refParam in this)
                {
                    if (listParam.ParamValue.Equals(refParam))
                    {
                        found = true; //found this param
                    }
                }

                if (!found)
                {//one reference param not found
                    return false;
                }
            }
            return true;
        }

        public void SetCountParameter(ParamList defaultParamList, string Section, int CountValue)
        {
            // Resizes an indexed section: rewrites its Count entry to CountValue, then adds or
            // removes numbered entries so that indices 1..CountValue exist. Section matching is
            // case-insensitive through ToUpper on both sides.
            string compareSectionName = Section.ToUpper();

            //update the count value
            int validCount = 0;
            // If no Count entry exists, validCount stays 0; with several, every one is set and the
            // last one's old value is used. ParamValue must hold a boxed int, because the cast
            // unboxes.
            foreach (ParamDef def in this)
            {
                if (def.SectionName.ToUpper() == compareSectionName && def.ParamName.ToUpper() == (@"Count".ToUpper()))
                {
                    validCount = (int)def.ParamValue;
                    def.ParamValue = CountValue;
                }
            }
            if (CountValue > validCount)
            {//add memory
                List<ParamDef> defaultList = new List<ParamDef>();
                // Templates are the section's default entries whose first dot segment is literally
                // "{0}", such as "{0}.Name".
                foreach (ParamDef def in defaultParamList)
                {
                    if (def.SectionName.ToUpper() == compareSectionName)
                    {
                        string[] splitName = def.ParamName.Split('.');
                        if (splitName.Length > 1 && splitName[0] == "{0}")
                        {
                            defaultList.Add(def);
                        }
                    }
                }

                // Example: old count 2, new count 4 and template "{0}.Name" add "3.Name" and
                // "4.Name", each built from the template with the index substituted.
                for (int cnt = (validCount + 1); cnt <= CountValue; cnt++)
                {
                    foreach (ParamDef def in defaultList)
                    {
                        string parameterName = def.ParamName.Replace("{0}", cnt.ToString());
                        ParamDef newParam = new ParamDef(def, parameterName, null);
                        this.Add(newParam);
                    }
                }
            }
            else if (CountValue < validCount)
            { //remove memory
                // Walks backwards so that RemoveAt only shifts entries already visited. An entry
                // goes when its first dot segment parses as an int above CountValue; with
                // CountValue 1, "2.Name" and "2.Sub.1.X" are removed but "Count" and "1.Name"
                // stay.
                for (int actCount = (this.Count - 1); actCount >= 0; actCount--)
                {
                    ParamDef def = this[actCount];
                    int useCount = -1;
                    if (def.SectionName.ToUpper() == compareSectionName)
                    {
                        string[] splitName = def.ParamName.Split('.');
                        if (splitName.Length > 1 && int.TryParse(splitName[0], out useCount))
                        {
                            if (useCount > CountValue)
                            {
                                this.RemoveAt(actCount);
                            }
                        }
                    }
                }
            }
        }

        public List<string> CheckAgainstDefaultList(ParamList defaultParamList, bool removeReorderContents = true)
        {
            List<string> messageList = new List<string>();


            // One bucket per default entry. Each loaded entry lands in the bucket of the default
            // it matches, so flattening the buckets later yields the defaults' order, with the
            // indexed instances grouped under their template.
            int paramCount = defaultParamList.Count;
            List<ParamDef>[] ordered = new List<ParamDef>[paramCount];
            for (int cnt = 0; cnt < paramCount; cnt++)
            {
                ordered[cnt] = new List<ParamDef>();
            }

            for (int actCount = 0; actCount < this.Count; actCount++)
            {
                ParamDef def = this[actCount];
                bool indexed = false;
                string[] paramNameList = def.ParamName.Split('.');
                int newCount = -1;
                string compareParamName = "";
                // Indexed names are turned back into template form: the first segment becomes
                // "{0}" and the first later numeric segment becomes "{1}", so "3.Item.2.Value" is
                // looked up as "{0}.Item.{1}.Value". Later numeric segments stay as they are.
                if (paramNameList.Length > 1 && int.TryParse(paramNameList[0], out newCount))
                {
                    paramNameList[0] = "{0}";
                    for (int dotCount = 1; dotCount < paramNameList.Length; dotCount++)
                    {
                        int subCount = -1;
                        if (int.TryParse(paramNameList[dotCount], out subCount))
                        {
                            paramNameList[dotCount] = "{1}";
                            break;
                        }
                    }
                    indexed = true;
                }
                compareParamName = string.Join(".", paramNameList);

                // Lookup ignores case on section and name; an unindexed name is looked up
                // unchanged.
                ParamDef refParam = defaultParamList.GetParameter(def.SectionName, compareParamName);
                if (refParam != null)
                {
                    int refParamPosInDefaultList = defaultParamList.IndexOf(refParam);
                    // The replacement takes its type, default and other attributes from the
                    // default entry but keeps the loaded name. Its value is reparsed by
                    // GetParamValueFromString against the default entry, and it replaces the
                    // loaded entry in place.
                    ParamDef newParam = new ParamDef(refParam, def.ParamName, def.ParamValue);
                    newParam.ParamValue = def.GetParamValueFromString(refParam);
                    this[actCount] = newParam;//copy ref attributes

                    // A second hit on the same template is normal for indexed entries (1.Name and
                    // 2.Name both map to {0}.Name) and is kept. For an unindexed name it is a
                    // duplicate, which is reported and left out of the buckets.
                    if (ordered[refParamPosInDefaultList].Count > 0)
                    {
                        //many reference to same ref value memory
                        if (indexed)
                        {
                            ordered[refParamPosInDefaultList].Add(newParam);//add more {0} index
                        }
                        else
                        {
                            messageList.Add(string.Format("parameter defined more than once, all but first are ignored: [{0}]{1}={2}", def.SectionName, def.ParamName, def.ParamValue.ToString()));
                        }
                    }
                    else
                    {
                        ordered[refParamPosInDefaultList].Add(newParam);//exchange list...
                    }
                }
                else
                {
                    // Entries with no default counterpart are reported. They stay in the list only
                    // when removeReorderContents is false, because the rebuilt list is made from
                    // the buckets alone.
                    messageList.Add(string.Format("parameter no longer supported: [{0}]{1}={2}", def.SectionName, def.ParamName, def.ParamValue.ToString()));
                }
            }

            for (int cnt = 0; cnt < paramCount; cnt++)
            { // handle new parameters, which are not stored in config
                // Defaults that matched nothing are reported and filled in, except "{0}"
                // templates, which stand for zero or more indexed entries. The default instance
                // itself, not a clone, is added either to its bucket or to the end of the list.
                if (ordered[cnt].Count == 0 && !defaultParamList[cnt].ParamName.Contains("{0}"))
                { // missing non multiple param with default, with counter (include)
                    messageList.Add(string.Format("parameter not found (using default): [{0}]{1}={2}", defaultParamList[cnt].SectionName, defaultParamList[cnt].ParamName, defaultParamList[cnt].ParamValueString));
                    if (removeReorderContents) { ordered[cnt].Add(defaultParamList[cnt]); }
                    else { this.Add(defaultParamList[cnt]); }
                }
            }

            // In reorder mode the list is rebuilt from the buckets in default order, which drops
            // the unsupported and duplicate entries, and is then passed through exchangeOrdered.
            if (removeReorderContents)
            {
                ParamList newParamList = new ParamList();
                for (int cnt = 0; cnt < ordered.Length; cnt++)
                {
                    foreach (ParamDef def in ordered[cnt])
                    {
                        newParamList.Add(def);
                    }
                }
                //switch with new param list
                exchangeOrdered(newParamList);
            }
            // Messages come in the order found: first per loaded entry, then per missing default.
            return messageList;
        }

        /// <summary>
        /// Retrieve contents of a single section
        /// </summary>
        /// <param name="sectionName"></param>
        /// <returns></returns>
        public List<ParamDef> GetParameterList(string sectionName)
        {
            // Returns a new list holding the same ParamDef instances in list order; the section
            // match ignores case, and an unknown section yields an empty list.
            List<ParamDef> sectionParamList = new List<ParamDef>();

            foreach (ParamDef def in this)
            {
                if (def.SectionName.Equals(sectionName, StringComparison.OrdinalIgnoreCase))
                {
                    sectionParamList.Add(def);
                }
            }
            return sectionParamList;
        }

        /// <summary>
        /// Retrieve a single parameter instance (may briefly pass through a index string as 0.ParamName or later 0.1.x.y...)
        /// </summary>
        /// <param name="sectionName"></param>
        /// <param name="parameterName"></param>
        /// <returns></returns>
        public ParamDef GetParameter(string sectionName, string parameterName)
        {
            // Returns the first entry whose section and name both match ignoring case, or null.
            // Names are compared literally, so "{0}.Name" finds only the template entry and
            // "1.Name" only the expanded one.
            ParamDef param = this.Find(x => { return x.SectionName.Equals(sectionName, StringComparison.OrdinalIgnoreCase) && x.ParamName.Equals(parameterName, StringComparison.OrdinalIgnoreCase); });
            return param;
        }

        /// <summary>
        /// Convenience method of setting a value without getting and confirming that param exits and is not null
        /// </summary>
        /// <param name="sectionName"></param>
        /// <param name="parameterName"></param>
        /// <param name="value"></param>
        public void SetParamValue(string sectionName, string parameterName, object value)
        {
            // The value is passed through ParamDef.CloneValue before it is stored. A missing
            // parameter throws instead of being created, so entries must already exist, for
            // example from a default list.
            ParamDef param = this.GetParameter(sectionName, parameterName);
            if (param != null)
            {
                param.ParamValue = ParamDef.CloneValue(value);
            }
            else
            {//well why dont you use it somewhere?
                throw new Exception("parameter does not exist yet: [" + sectionName + "]" + parameterName);
            }

        }

        public ParamDef SetParamValueFilter(string sectionName, string parameterName, List<object> Values)
        {
            ParamDef param = this.GetParameter(sectionName, parameterName);
            if (param != null)
            {
                // Copies Values into a new array, so later changes to the caller's list do not
                // reach the filter. Returns the updated ParamDef, and throws like SetParamValue
                // when the parameter is missing.
                param.ValueFilter = new List<object>(Values).ToArray();
            }
            else
            {//well why dont you use it somewhere?
                throw new Exception("parameter does not exist yet: [" + sectionName + "]" + parameterName);
            }
            return param;
        }

        /// <summary>
        /// Convenience method of getting value type of a param specified by name (section and parameter)
        /// </summary>
        /// <param name="sectionName"></param>
        /// <param name="parameterName"></param>
        /// <returns></returns>
        public ParamDef.ParamTypes GetParamType(string sectionName, string parameterName)
        {
            // None is only the initial value; a missing parameter throws instead of returning it.
            ParamDef.ParamTypes paramType = ParamDef.ParamTypes.None;
            ParamDef param = this.GetParameter(sectionName, parameterName);
            if (param != null)
            {
                paramType = param.ParamType;
            }
            else
            {//well why dont you use it somewhere?
                throw new Exception("parameter does not exist yet: [" + sectionName + "]" + parameterName);
            }
            return paramType;
        }


        public List<Tuple<ParamDef, string>> Validate(MessagingClient.LoggingDelegate LogDelegate /*optional*/)
        {
            List<Tuple<ParamDef, string>> ValidateResults = new List<Tuple<ParamDef, string>>();
            // Runs each entry's own Validate with the whole list, so an entry can check itself
            // against others. The callback forwards each message to LogDelegate when one is given.
            // Every failing entry is returned with its latest message, which is empty if its
            // Validate failed without calling back.
            foreach (ParamDef def in this)
            {
                // Reset for each entry so that a failure never carries the previous entry's
                // message.
                string message = string.Empty;
                if (!def.Validate(this, (x, y) => 
                  {
                      message = string.Format("{0}: {1}", x, y);
                      LogDelegate?.Invoke(x, y);
                  }))
                {
                    ValidateResults.Add(new Tuple<ParamDef, string>(def, message));
                }
            }
            return ValidateResults;
        }

        #region read/write config
        internal object getValCore(IniConfig configuration, ParamDef paramDef, Type targetType)
        {
            object val = null;

            // Dispatches on the full type name. Each branch unboxes DefaultValue, so DefaultValue
            // must hold exactly the type named in the cast: an Int16 entry needs an int default, a
            // Single entry a float, and a Color entry an int, whose text is also used as the
            // fallback string.
            switch (targetType.ToString())
            {
                case "System.Int16":
                    // Read as Int32 and narrowed to short with an explicit cast.
                    val = (short)configuration.GetInt32ParamValue(paramDef.SectionName, paramDef.ParamName, (int)paramDef.DefaultValue);
                    break;
                case "System.Int32":
                    val = configuration.GetInt32ParamValue(paramDef.SectionName, paramDef.ParamName, (int)paramDef.DefaultValue);
                    break;
                case "System.Int64":
                    val = configuration.GetInt64ParamValue(paramDef.SectionName, paramDef.ParamName, (long)paramDef.DefaultValue);
                    break;
                case "System.Char":
                    val = configuration.GetCharParamValue(paramDef.SectionName, paramDef.ParamName, (char)paramDef.DefaultValue);
                    break;
                case "System.Boolean":
                    val = configuration.GetBooleanParamValue(paramDef.SectionName, paramDef.ParamName, (bool)paramDef.DefaultValue);
                    break;
                case "System.Drawing.Color":
                    val = paramDef.GetColorValue(configuration.GetStringParamValue(paramDef.SectionName, paramDef.ParamName, paramDef.DefaultValue.ToString()), (int)paramDef.DefaultValue);
                    break;
                case "System.Collections.Generic.List`1[System.String]":
                    // The default list is turned into an array for the reader, and the result is
                    // turned back into a list.
                    val = configuration.GetStringArrayParamValue(paramDef.SectionName, paramDef.ParamName, ((List<string>)paramDef.DefaultValue).ToArrayThreadSafe()).ToListThreadSafe();
                    break;
                case "System.Single":
                    // Read as double with the float default widened, then narrowed back to float.
                    val = (float)configuration.GetDoubleParamValue(paramDef.SectionName, paramDef.ParamName, (float)paramDef.DefaultValue);
                    break;
                case "System.Double":
                    val = configuration.GetDoubleParamValue(paramDef.SectionName, paramDef.ParamName, (double)paramDef.DefaultValue);
                    break;
                case "Pelretro.ScanTools.PrinterSettingsParamType":
                    // An empty or missing string yields null instead of a
                    // PrinterSettingsParamType.
                    string valueString = configuration.GetStringParamValue(paramDef.SectionName, paramDef.ParamName, (string)paramDef.DefaultValue);
                    val = string.IsNullOrEmpty(valueString) ? null : new PrinterSettingsParamType(valueString);
                    break;
                case "System.Guid":
                    // Falls back to the text of Guid.Empty when the key is absent; the Guid
                    // constructor throws FormatException on text that is not a Guid.
                    val = new Guid(configuration.GetStringParamValue(paramDef.SectionName, paramDef.ParamName, Guid.Empty.ToString()));
                    break;
                default:
                    // Any type not named above, including string, is read as text, with
                    // DefaultValue cast to string.
                    val = configuration.GetStringParamValue(paramDef.SectionName, paramDef.ParamName, (string)paramDef.DefaultValue);
                    break;
            }

            return val;
        }

        private object getVal(IniConfig configuration, ParamDef paramDef)
        {
            object val = null;

            // Maps ParamType to a system type; a ParamType with no entry in the map yields null
            // without touching the configuration.
            if (ParamDef.ParamSystemType.ContainsKey(paramDef.ParamType))
            {
                Type type = ParamDef.ParamSystemType[paramDef.ParamType];
                Type underlyingType = Nullable.GetUnderlyingType(type);
                if (underlyingType != null)
                {
                    // For Nullable<T> types the value stays null unless the key exists with a
                    // non-null string, so a missing key gives null and not the default; otherwise
                    // the value is read as T.
                    if (!configuration.ValueExists(paramDef.SectionName, paramDef.ParamName) || configuration.GetStringParamValue(paramDef.SectionName, paramDef.ParamName, null) == null)
                    {//nullable types are only set IF EXISTING!
                        return null;
                    }
                    else
                    {//if ('type') is nullable, use the underlying type for the rest of the ceremony!
                        val = getValCore(configuration, paramDef, underlyingType);
                    }
                }
                else
                {
                    val = getValCore(configuration, paramDef, type);
                }
            }
            return val;
        }

        public void FillWithIniCountParam(IniConfig configuration, int Counter)
        {
            if (configuration != null)
            {
                ParamList newParamList = new ParamList();

                string sectionName = "";
                NewParamsToAdd[] newParams = new NewParamsToAdd[0];

                // Reads one instance of an indexed group. Each entry takes its value from the key
                // Counter.ParamName but keeps its unindexed name; for example, Counter 2 and
                // "Name" read "2.Name".
                for (int cnt = 0; cnt < this.Count;)
                {
                    bool reempty = false;
                    ParamDef def = this[cnt];
                    if (String.Compare(def.SectionName, sectionName, true) != 0)
                    { //next section found, add new params first
                        foreach (NewParamsToAdd newParamContainer in newParams)
                        {
                            newParamList.AddRange(newParamContainer.paramList);
                            newParamContainer.paramList.Clear();
                        }
                        sectionName = def.SectionName;
                    }
                    // The temporary ParamDef serves only as the lookup key carrying the indexed
                    // name.
                    object val = this.getVal(configuration, new ParamDef(def, string.Format("{0}.{1}", Counter, def.ParamName), null));
                    // The entry itself goes into newParamList, so SetParamValue there updates the
                    // same instance that exchangeOrdered puts back into this list.
                    newParamList.Add(def);
                    newParamList.SetParamValue(def.SectionName, def.ParamName, val);
                    if (reempty)
                    {
                        this.RemoveAt(cnt); //next because now it has been sorted to new list, keep count as value!
                    }
                    else
                    {
                        cnt++;
                    }
                }

                // add new params in the end of all sections
                foreach (NewParamsToAdd newParamContainer in newParams)
                {
                    newParamList.AddRange(newParamContainer.paramList);
                    newParamContainer.paramList.Clear();
                }

                //switch with new param list
                this.exchangeOrdered(newParamList);
            }
        }

        public void FillListWithIni(IniConfig configuration)
        {
            if (configuration != null)
            {
                // The list's own entries act as templates, read in order. The loaded list is built
                // in newParamList and then replaces the contents.
                ParamList newParamList = new ParamList();

                string sectionName = "";
                NewParamsToAdd[] newParams = new NewParamsToAdd[0];
                int newParamsCount = 0;

                for (int cnt = 0; cnt < this.Count;)
                {
                    bool reempty = false;
                    ParamDef def = this[cnt];
                    // Pending indexed entries belong to the section just left, so they are emitted
                    // before the first entry of the new section; this keeps each section's
                    // expansions inside that section.
                    if (String.Compare(def.SectionName, sectionName, true) != 0)
                    {//next section found, add new params first
                        foreach (NewParamsToAdd newParamContainer in newParams)
                        {
                            newParamList.AddRange(newParamContainer.paramList);
                            newParamContainer.paramList.Clear();
                        }
                        sectionName = def.SectionName;
                    }
                    // A Count entry sizes the "{0}" templates that follow in this section, with
                    // one NewParamsToAdd per index. The size comes from the INI, else from
                    // DefaultValue (a boxed int), else 0. The Count entry itself is read and added
                    // by the standard branch below.
                    if (String.Compare(def.ParamName, "Count", true) == 0)
                    {// all next parameters with {0} in ParamName will be read as array or list until "count" is reached. This value is now in "def". so, get a new one if it exists in ini, otherwise keep default!

                        if (def.DefaultValue != null)
                        {
                            newParamsCount = configuration.GetInt32ParamValue(def.SectionName, "Count", (int)def.DefaultValue);
                        }
                        else
                        {
                            newParamsCount = configuration.GetInt32ParamValue(def.SectionName, "Count", 0);
                        }

                        newParams = new NewParamsToAdd[newParamsCount];
                        for (int cnt2 = 0; cnt2 < newParams.Length; cnt2++)
                        {//new object has to be added, cause otherwise containing paramList is a reference to earlier paramList!
                            newParams[cnt2] = new NewParamsToAdd();
                        }
                    }
                    if (def.ParamName.Contains("{0}"))
                    {//add counted parameter based on counter from just before...
                        // With no indices, the template is removed from this list and cnt is not
                        // advanced, because RemoveAt moves the next entry into the same slot.
                        // Templates never go into newParamList, so with a count they also
                        // disappear and are replaced by their expansions.
                        if (newParams.Length == 0)
                        {
                            reempty = true;
                        }
                        for (int newParamCount = 1; newParamCount <= Math.Min(newParamsCount, newParams.Length); newParamCount++)
                        {
                            string paramName = def.ParamName.Replace("{0}", newParamCount.ToString());
                            // A "{1}" name expands into the sub-entries of this index. Their
                            // number comes from an earlier ".count" entry of the same index, and
                            // is 0 (adding nothing) if none was read. Example: "1.Sub.Count" = 3
                            // turns "{0}.Sub.{1}.X" into 1.Sub.1.X through 1.Sub.3.X.
                            if (paramName.Contains("{1}"))
                            { //subarray detected, several parameters has to be created...
                                for (int newSubParamCount = 1; newSubParamCount <= newParams[newParamCount - 1].Count; newSubParamCount++)
                                { //... checking...
                                    string paramName2 = paramName.Replace("{1}", newSubParamCount.ToString());
                                    ParamDef newParamDef2 = new ParamDef(def.SectionName, paramName2, def.DefaultValue, def.ReadOnly, def.ParamType, def.ValueFilter);
                                    object val2 = this.getVal(configuration, newParamDef2);
                                    newParams[newParamCount - 1].paramList.Add(newParamDef2);
                                    newParams[newParamCount - 1].paramList.SetParamValue(newParamDef2.SectionName, newParamDef2.ParamName, val2);
                                }
                            }
                            else
                            {//no subarray found... directly take param!
                                // Entries collected for this index by earlier templates are
                                // emitted first, so a container only ever holds its latest plain
                                // entry and any sub-entries added after it.
                                newParamList.AddRange(newParams[newParamCount - 1].paramList);
                                newParams[newParamCount - 1].paramList.Clear();

                                ParamDef newParamDef = new ParamDef(def.SectionName, paramName, def.DefaultValue, def.ReadOnly, def.ParamType, def.ValueFilter);
                                object val = this.getVal(configuration, newParamDef);
                                newParams[newParamCount - 1].paramList.Add(newParamDef);
                                newParams[newParamCount - 1].paramList.SetParamValue(newParamDef.SectionName, newParamDef.ParamName, val);

                                // A name containing ".count" records its value as this index's
                                // sub-array size; a value that does not parse as an int leaves the
                                // size unchanged.
                                if (paramName.IndexOf(@".count", StringComparison.InvariantCultureIgnoreCase)>=0)
                                {//get count, if found, unless 0:
                                    int subArrayCount = 0;
                                    if (int.TryParse(newParams[newParamCount - 1].paramList.GetParameter(newParamDef.SectionName, newParamDef.ParamName).ParamValueString, out subArrayCount))
                                    {
                                        newParams[newParamCount - 1].Count = subArrayCount;
                                    }
                                }
                            }
                        }

                    }
                    else
                    {//only one time, "standard" behavior
                        // An unindexed entry is read directly, and the same instance is kept with
                        // the new value.
                        object val = this.getVal(configuration, def);
                        newParamList.Add(def);
                        newParamList.SetParamValue(def.SectionName, def.ParamName, val);
                    }
                    if (reempty)
                    {
                        this.RemoveAt(cnt); //next because now it has been sorted to new list, keep count as value!
                    }
                    else
                    {
                        cnt++;
                    }
                }

                // add new params in the end of all sections
                foreach (NewParamsToAdd newParamContainer in newParams)
                {
                    // The containers of the last section are emitted here, since no later section
                    // change flushes them.
                    newParamList.AddRange(newParamContainer.paramList);
                    newParamContainer.paramList.Clear();
                }

                //switch with new param list
                this.exchangeOrdered(newParamList);
                // Comments are appended to those already stored, not replaced.
                rememberComments(Comments, configuration);

            }
        }

        private void rememberComments(List<Comment> Comments, IniConfig configuration)
        {
            // Comment lines are buffered and attached to what follows. They go to the next
            // parameter when it is in the same section as the previous line; otherwise they become
            // section-level comments of the previous line's section. The text of a comment line is
            // taken from its ParamName.
            List<IniConfig.Line> lines = configuration.GetLines();
            List<string> newComments = new List<string>();
            string currentSection = "";
            foreach (var item in lines)
            {
                if (item.Comment)
                {
                    // A comment whose section differs from the previous line's closes the buffer,
                    // and what was pending becomes section-level comments of the earlier section.
                    if (!string.Equals(currentSection, item.Section))
                    {
                        foreach (var comment in newComments)
                        {
                            Comments.Add(new Comment(currentSection, "", comment));
                        }
                        newComments.Clear();
                    }
                    newComments.Add(item.ParamName);
                }
                else
                {
                    // Example: the lines x=1, a comment and y=2, all in section A, give one
                    // Comment (A, y).
                    if (string.Equals(currentSection, item.Section))
                    {
                        foreach (var comment in newComments)
                        {
                            Comments.Add(new Comment(item.Section, item.ParamName, comment));
                        }
                        newComments.Clear();
                    }
                    else
                    {
                        foreach (var comment in newComments)
                        {
                            Comments.Add(new Comment(currentSection, "", comment));
                        }
                        newComments.Clear();
                    }
                }
                currentSection = item.Section;

            }

            // Comments after the last parameter stay section-level comments of the last section.
            foreach (var comment in newComments)
            {
                Comments.Add(new Comment(currentSection, "", comment));
            }
        }

        /// <summary>
        /// Comparison method if a section is occured before another section. If so, the other section should be moved after (added if not done already) this section in the list
        /// </summary>
        /// <param name="paramDef1"></param>
        /// <param name="paramDef2"></param>
        /// <returns></returns>
        private bool compareParamDefOfSection(ParamDef paramDef1, ParamDef paramDef2)
        {
            string[] paramNameList1 = paramDef1.ParamName.Split('.');
            string[] paramNameList2 = paramDef2.ParamName.Split('.');
            int subParamNr1 = -1;
            int subParamNr2 = -1;
            // True only when both names start with a numeric segment followed by more segments and
            // the second index is lower, as for "1.Value" against "2.Name"; any other pair,
            // including unindexed names, gives false.
            if (paramNameList1.Length > 1 && paramNameList2.Length > 1 && int.TryParse(paramNameList1[0], out subParamNr1) && int.TryParse(paramNameList2[0], out subParamNr2) && subParamNr2 < subParamNr1)
            {
                return true;
            }
            return false;
        }


        private void exchangeOrdered(ParamList newParamList)
        {
            // Clearing first is why callers pass a separate newParamList. That list is consumed,
            // with each taken entry set to null.
            this.Clear(); //take first all sections as found first, keep order!
            bool subDataStructure = false;

            // Regrouping is done only when some name has a numeric first segment; otherwise the
            // entries are copied in order.
            for (int cnt = 0; cnt < newParamList.Count; cnt++)
            {
                string[] paramNameList = newParamList[cnt].ParamName.Split('.');
                int subParamNr = -1;
                if (paramNameList.Length > 1 && int.TryParse(paramNameList[0], out subParamNr))
                {
                    subDataStructure = true;
                    break;
                }
            }

            for (int val1 = 0; val1 < newParamList.Count; val1++)
            {
                ParamDef paramDef1 = newParamList[val1];
                if (paramDef1 != null) //already taken to list?
                {
                    string section1 = paramDef1.SectionName;

                    // Before an entry is added, later entries of the same section with a lower
                    // index are moved in front of it, in their current order. Example: [1.Name,
                    // 2.Name, 1.Value, 2.Value] yields 1.Name, then 1.Value ahead of 2.Name, then
                    // 2.Name and 2.Value.
                    if (subDataStructure)//search for sub params later in list and move them to follow front param!
                    {
                        for (int val2 = val1 + 1; val2 < newParamList.Count; val2++)
                        {//search for params after
                            ParamDef paramDef2 = newParamList[val2];
                            if (paramDef2 != null)
                            {
                                if (string.Equals(paramDef2.SectionName, section1, StringComparison.OrdinalIgnoreCase)) //same section, but subsequent parameter
                                {
                                    if (compareParamDefOfSection(paramDef1, paramDef2))
                                    {
                                        this.Add(paramDef2);//exchange the order
                                        // Nulling marks the entry as taken, so the outer loop
                                        // skips it.
                                        newParamList[val2] = null;
                                    }
                                }
                            }
                        }
                    }
                    this.Add(paramDef1); //real add
                    newParamList[val1] = null;
                }
            }
        }

        #endregion

        #endregion


        // ------------- helper classes && structs  -----------------

        class NewParamsToAdd
        {
            /// <summary>
            /// Sub-array size for this index, set from a ".count" entry and used to expand "{1}"
            /// templates.
            /// </summary>
            public int Count = 0;
            /// <summary>
            /// Entries of this index waiting to be emitted into the rebuilt list.
            /// </summary>
            public ParamList paramList = new ParamList();
        }

        /// <summary>
        /// Writes a new INI holding exactly the keys of this list, each with its value from
        /// Configuration or else the default's text. It saves this to ConfigurationFile and reloads
        /// Configuration from that file, so the saved file holds only the keys of this list.
        /// </summary>
        [Obsolete("CheckParameter is replaced by FillListWithIni")]
        public void CheckParameter(IniConfig Configuration, string ConfigurationFile)
        {
            IniConfig config = new IniConfig();
            foreach (ParamDef def in this)
            {
                config.SetParam(def.SectionName, def.ParamName, Configuration.GetStringParamValue(def.SectionName, def.ParamName, def.DefaultValue.ToString()));
            }
            config.SaveConfig(ConfigurationFile);
            Configuration.LoadConfig(ConfigurationFile, true);
        }

        public IniConfig ToIniConfig()
        {
            IniConfig configuration = new IniConfig();
            // Starts from an empty configuration loaded from an empty string.
            configuration.LoadConfigFromString("", true);
            bool sectionTransition = false;
            string lastSectionName = "";

            // Comments with neither a section nor a parameter are written first, ahead of any
            // section.
            foreach (var comment in this.Comments)
            {
                if (string.IsNullOrEmpty(comment.ParamName) && string.IsNullOrEmpty(comment.SectionName))
                {
                    configuration.AppendComment(comment.SectionName, comment.Content);
                }
            }

            foreach (var parameter in this)
            {
                // A section change counts as a transition only when a previous section exists, so
                // the first section never triggers one; the flag is reset after each parameter.
                if (!string.Equals(parameter.SectionName, lastSectionName, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(lastSectionName))
                {
                    sectionTransition = true;
                }

                if (!string.IsNullOrEmpty(parameter.ParamName))
                {
                    // Comments keyed to this parameter are written just before it is set. On the
                    // first parameter after a transition, the section-level comments of the
                    // section just left are also written, under that section's name.
                    foreach (var comment in this.Comments)
                    {
                        if (string.Equals(comment.SectionName, parameter.SectionName, StringComparison.OrdinalIgnoreCase)
                            && (string.Equals(comment.ParamName, parameter.ParamName, StringComparison.OrdinalIgnoreCase)))
                        {
                            //belongs to this param
                            configuration.AppendComment(comment.SectionName, comment.Content);
                        }
                        else
                        {

                            if (string.Equals(lastSectionName, comment.SectionName, StringComparison.OrdinalIgnoreCase)
                                && string.IsNullOrEmpty(comment.ParamName)
                                && sectionTransition)
                            {
                                configuration.AppendComment(comment.SectionName, comment.Content);
                            }
                        }
                    }
                }

                // A null value is written as an empty string instead of ParamValueString.
                if (parameter.ParamValue == null)
                    configuration.SetParam(parameter.SectionName, parameter.ParamName, "");
                else
                    configuration.SetParam(parameter.SectionName, parameter.ParamName, parameter.ParamValueString);

                lastSectionName = parameter.SectionName;
                sectionTransition = false;
            }
            return configuration;
        }



    }
}
