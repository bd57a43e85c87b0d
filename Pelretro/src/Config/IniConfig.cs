/*
 * Reads and writes ini text: [section] headers, name=value lines split at the first '=', and
 * comment lines starting with '#' or ';'. Sections, parameters and comments keep their order, so a
 * loaded file is written back as it was read apart from what SetParam and AppendComment change.
 * Lines before the first header belong to the section "". Names compare without case unless the
 * instance is case sensitive. CRC is a CRC-32 over the written content without the CRC entry
 * ([CRC] CRC=...), which callers check and stamp.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Pelretro.Config
{
    public class IniConfig
    {
        public class Line
        {
            /// <summary>
            /// A comment or empty line; its raw text is in ParamName.
            /// </summary>
            public bool Comment;
            public string Section;
            public string ParamName;
            public string ParamValue;
        }

        private class Section
        {
            public string Name;
            public List<Line> Lines = new List<Line>();
        }

        private List<Section> sections = new List<Section>();
        private bool caseSensitive;
        private Encoding encoding;

        public IniConfig() : this(false) { }

        public IniConfig(bool caseSensitive) : this(caseSensitive, null) { }

        public IniConfig(bool caseSensitive, Encoding enc)
        {
            this.caseSensitive = caseSensitive;
            this.encoding = enc;
            clear();
        }

        public bool CaseSensitive { get { return caseSensitive; } }

        /// <summary>
        /// The encoding given, else the one found in the last loaded file; saving uses it.
        /// </summary>
        public Encoding CurrentEncoding { get { return encoding; } }

        public string ConfigFileName { get; private set; }

        public string CRCSectionName { get { return "CRC"; } }

        public string CRC
        {
            get
            {
                byte[] data = Encoding.UTF8.GetBytes(toString(true));
                uint crc = 0xFFFFFFFF;
                foreach (byte b in data)
                {
                    crc ^= b;
                    for (int i = 0; i < 8; i++)
                        crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
                return (~crc).ToString("X8");
            }
        }

        #region load / save
        public void LoadConfig(string FileName, bool KeepComments)
        {
            if (!File.Exists(FileName))
                throw new FileNotFoundException("ini file not found", FileName);
            if (encoding == null)
                encoding = new IOHelper().GetFileEncoding(FileName);
            LoadConfigFromString(File.ReadAllText(FileName, encoding), KeepComments);
            ConfigFileName = FileName;
        }

        public void SaveConfig(string FileName)
        {
            File.WriteAllText(FileName, SaveConfigToString(), encoding ?? Encoding.Default);
            ConfigFileName = FileName;
        }

        public void LoadConfigFromString(string Content)
        {
            LoadConfigFromString(Content, true);
        }

        public void LoadConfigFromString(string Content, bool KeepComments)
        {
            LoadConfigFromString(Content, KeepComments, true, true);
        }

        /// <summary>
        /// Replaces the content. KeepComments keeps comment lines, KeepEmptyLines keeps blank lines
        /// (as comments with empty text), TrimValues cuts blanks around values.
        /// </summary>
        public void LoadConfigFromString(string Content, bool KeepComments, bool KeepEmptyLines, bool TrimValues)
        {
            clear();
            Section current = sections[0];
            foreach (string raw in (Content ?? "").Replace("\r\n", "\n").Split('\n'))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == '#' || line[0] == ';')
                {
                    if ((line.Length == 0 && KeepEmptyLines) || (line.Length > 0 && KeepComments))
                        current.Lines.Add(new Line { Comment = true, Section = current.Name, ParamName = line });
                }
                else if (line[0] == '[' && line.EndsWith("]"))
                {
                    string name = line.Substring(1, line.Length - 2).Trim();
                    current = findSection(name) ?? addSection(name);
                }
                else
                {
                    int eq = raw.IndexOf('=');
                    string name = (eq < 0 ? raw : raw.Substring(0, eq)).Trim();
                    string value = eq < 0 ? "" : raw.Substring(eq + 1);
                    setParam(current, name, TrimValues ? value.Trim() : value.TrimEnd('\r'));
                }
            }
            // a trailing line break leaves one empty line that is not part of the content
            List<Line> last = sections.Last().Lines;
            if (last.Count > 0 && last.Last().Comment && last.Last().ParamName.Length == 0)
                last.RemoveAt(last.Count - 1);
        }

        public string SaveConfigToString()
        {
            return toString(false);
        }
        #endregion

        #region read
        public string[] GetSections()
        {
            return sections.Where(s => s.Name.Length > 0).Select(s => s.Name).ToArray();
        }

        public List<Line> GetLines()
        {
            return sections.SelectMany(s => s.Lines).ToList();
        }

        public bool ValueExists(string Section, string ParamName)
        {
            return findParam(Section, ParamName) != null;
        }

        public string GetStringParamValue(string Section, string ParamName)
        {
            return GetStringParamValue(Section, ParamName, "");
        }

        public string GetStringParamValue(string Section, string ParamName, string DefaultValue)
        {
            Line line = findParam(Section, ParamName);
            return line == null ? DefaultValue : line.ParamValue;
        }

        public int GetInt32ParamValue(string Section, string ParamName)
        {
            return GetInt32ParamValue(Section, ParamName, 0);
        }

        public int GetInt32ParamValue(string Section, string ParamName, int DefaultValue)
        {
            int value;
            return int.TryParse(GetStringParamValue(Section, ParamName, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : DefaultValue;
        }

        public long GetInt64ParamValue(string Section, string ParamName, long DefaultValue)
        {
            long value;
            return long.TryParse(GetStringParamValue(Section, ParamName, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : DefaultValue;
        }

        public char GetCharParamValue(string Section, string ParamName, char DefaultValue)
        {
            string value = GetStringParamValue(Section, ParamName, null);
            return string.IsNullOrEmpty(value) ? DefaultValue : value[0];
        }

        /// <summary>
        /// Accepts 1/0 (as ParamDef writes booleans) and true/false.
        /// </summary>
        public bool GetBooleanParamValue(string Section, string ParamName, bool DefaultValue)
        {
            string value = GetStringParamValue(Section, ParamName, null);
            bool result;
            if (value == "1") return true;
            if (value == "0") return false;
            return bool.TryParse(value, out result) ? result : DefaultValue;
        }

        public double GetDoubleParamValue(string Section, string ParamName, double DefaultValue)
        {
            double value;
            return double.TryParse(GetStringParamValue(Section, ParamName, null), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : DefaultValue;
        }

        /// <summary>
        /// A comma separated list, as ParamDef writes List&lt;string&gt;.
        /// </summary>
        public string[] GetStringArrayParamValue(string Section, string ParamName, string[] DefaultValue)
        {
            string value = GetStringParamValue(Section, ParamName, null);
            if (value == null) return DefaultValue;
            return value.Length == 0 ? new string[0] : value.Split(',');
        }
        #endregion

        #region write
        public void SetParam(string Section, string ParamName, string Value)
        {
            setParam(findSection(Section) ?? addSection(Section), ParamName, Value);
        }

        /// <summary>
        /// Adds a comment line at the end of the section; text without '#' or ';' gets '#'.
        /// </summary>
        public void AppendComment(string Section, string Comment)
        {
            Section section = findSection(Section ?? "") ?? addSection(Section);
            string text = (Comment ?? "").Trim();
            if (text.Length > 0 && text[0] != '#' && text[0] != ';')
                text = "#" + text;
            section.Lines.Add(new Line { Comment = true, Section = section.Name, ParamName = text });
        }
        #endregion

        #region private
        private StringComparison comparison { get { return caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase; } }

        private void clear()
        {
            sections.Clear();
            sections.Add(new Section { Name = "" });
        }

        private Section findSection(string name)
        {
            return sections.FirstOrDefault(s => string.Equals(s.Name, name ?? "", comparison));
        }

        private Section addSection(string name)
        {
            Section section = new Section { Name = name ?? "" };
            sections.Add(section);
            return section;
        }

        private Line findParam(string section, string name)
        {
            Section s = findSection(section);
            return s == null ? null : s.Lines.FirstOrDefault(l => !l.Comment && string.Equals(l.ParamName, name, comparison));
        }

        private void setParam(Section section, string name, string value)
        {
            Line line = section.Lines.FirstOrDefault(l => !l.Comment && string.Equals(l.ParamName, name, comparison));
            if (line == null)
                section.Lines.Add(new Line { Section = section.Name, ParamName = name, ParamValue = value });
            else
                line.ParamValue = value;
        }

        private string toString(bool withoutCRC)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Section section in sections)
            {
                List<Line> lines = section.Lines;
                if (withoutCRC && string.Equals(section.Name, CRCSectionName, comparison))
                {
                    lines = lines.Where(l => l.Comment || !string.Equals(l.ParamName, CRCSectionName, comparison)).ToList();
                    if (lines.Count == 0) continue;
                }
                if (section.Name.Length > 0)
                    sb.AppendLine("[" + section.Name + "]");
                foreach (Line line in lines)
                    sb.AppendLine(line.Comment ? line.ParamName : line.ParamName + "=" + line.ParamValue);
            }
            return sb.ToString();
        }
        #endregion
    }
}
