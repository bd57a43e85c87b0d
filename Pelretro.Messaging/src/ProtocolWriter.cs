/*
 * Writes timestamped log lines to a text file whose path is built from a base directory, a folder
 * for today's date, a subfolder taken from the log name and the day of the year, and it switches
 * to a fresh file with header lines when the day changes. The writer is opened and closed around
 * almost every write, so the file is not held open between writes. Lines are either written at
 * once through WriteSingleLine or buffered in a ProtocolBlock: StartBlock opens it, AddSingleLine
 * and AddMultipleLines fill it, and CloseBlock writes it out in one piece. A file that grows past
 * the size limit is renamed into a numbered series.
 */
using Pelretro.Messaging;
using System;
using System.Collections.Generic;
using System.IO;

namespace Pelretro.Messaging
{
    public class ProtocolWriter
    {
        /// <summary>
        /// Null while no block is open; the Add methods create one on demand, and CloseBlock drops
        /// it after writing it.
        /// </summary>
        private ProtocolBlock clProtocolBlock;                      // block with writing up to several protocol lines

        // log file attributes
        private string szLogDirectory;
        private string szLogFilename;
        private string szLogFilePath;
        /// <summary>
        /// Day of the year the current path was built for; WriteMessage compares it with today to
        /// decide when to switch files.
        /// </summary>
        private Int32 iDayOfYear;
        private MessagingTypes.ProtocolTypes eProtocolType;         // type log file
        private MessagingTypes.ProtocolIdentifier eProtocolIdentifier; // to identify the creating customer device, 

        // to log exceptions of internal class functions
        private EventLogWriter eventLogwriter;

        // writer
        private TextWriter clLogWriter;

        // has additional lines are written to the block, to initiate block flush after redirect

        private bool bAddLineGot;

        /// <summary>
        /// Clamped by the constructor to the range 0 through 30.
        /// </summary>
        private Int32 iLogCycle = 7;
        /// <summary>
        /// Highest number in the rotated file series; capped at 999 so the three-digit suffix
        /// format still fits.
        /// </summary>
        private Int32 iMaxKeepLogfiles = 9;           // keep old logfiles until the specified count is reached
        /// <summary>
        /// Size in megabytes at which WriteMessage rotates the file; zero or less turns rotation
        /// off.
        /// </summary>
        private Int32 iLogFileMaxSize = 10;           // when to start a new file in Mbytes

        // to organize lines in a nice way
        private string ProtIndent1 = "                              ";
        /// <summary>
        /// Used for the continuation lines of entries with '*' at index 13, the position of
        /// WriteSingleLine's marker; ProtIndent1 is used for all other entries.
        /// </summary>
        private string ProtIndent2 = "                                ";

        // write headerlines everytime logfile recoded
        private List<string> liHeaderLines = new List<string>();

        /// <summary>
        /// Subfolder added under the log name's folder for Debugging files.
        /// </summary>
        public const string DevelopConst = "Develop";

        // --------------------------------------------------
        // initialization with more parameters
        public ProtocolWriter(string logFilename, string logDirectory, int logCycle, 
                int MaxProtocolFileSize, int MaxProtocolFileCount,
                MessagingTypes.ProtocolTypes protocolType,
                MessagingTypes.ProtocolIdentifier protocolIdentifier,
                EventLogWriter appEventLogwriter,
                List<string> HeaderLines)
        {
            // Starts empty; ReInit writes each entry after reopening the file.
            ReInitLines = new List<string>();

            // The directory falls back from the given path to TEMP, then TMP, then the folder of
            // the running executable, moving on whenever the earlier choice is null or empty.
            if (logDirectory == null)
            {
                szLogDirectory = string.IsNullOrEmpty(System.Environment.GetEnvironmentVariable("TEMP")) == false ?
                     System.Environment.GetEnvironmentVariable("TEMP") : System.Environment.GetEnvironmentVariable("TMP");
            }
            else
            {
                if (logDirectory.Length == 0)
                {
                    szLogDirectory = string.IsNullOrEmpty(System.Environment.GetEnvironmentVariable("TEMP")) == false ?
                         System.Environment.GetEnvironmentVariable("TEMP") : System.Environment.GetEnvironmentVariable("TMP");
                }
                else
                {
                    szLogDirectory = logDirectory;
                }
            }

            if (string.IsNullOrEmpty(szLogDirectory))
            {
                szLogDirectory = Path.GetDirectoryName(System.Environment.GetCommandLineArgs()[0]);
            }

            if(HeaderLines != null)
            {
                // Copied, so later changes to the caller's list do not alter the header written at
                // the top of each new file.
                liHeaderLines = new List<string>(HeaderLines);
            }

            szLogFilename = logFilename;
            iLogCycle = logCycle;
            // A negative cycle becomes 0 and anything above 30 becomes 30.
            if (iLogCycle < 0)
            {
                iLogCycle = 0; // unlimited logging
            }
            else if (iLogCycle > 30)
            {
                iLogCycle = 30;
            }

            eventLogwriter = appEventLogwriter;
            eProtocolType = protocolType;
            eProtocolIdentifier = protocolIdentifier;

            // Only an upper cap applies; a count of zero or less makes the rotation loop skip
            // renaming older parts.
            iMaxKeepLogfiles = MaxProtocolFileCount;
            if (iMaxKeepLogfiles > 999)
            {
                // up to 999 logfiles
                iMaxKeepLogfiles = 999;
            }

            iLogFileMaxSize = MaxProtocolFileSize;

            // Builds the path and writes the header block at once, so each new instance begins its
            // file with a start marker.
            InitProtocolWriter(true);
        }

        /// <summary>
        /// Rebuilds the path from the current date and writes the header when asked, then writes
        /// each ReInitLines entry as a single line prefixed "ReInit: ". Because that goes through
        /// WriteSingleLine, any open block is closed and restarted around each entry.
        /// </summary>
        public void ReInit(bool WriteHeadLines)
        {
            InitProtocolWriter(WriteHeadLines);

            // write minimal information after redirect
            foreach(string s in ReInitLines)
            {
                WriteSingleLine("ReInit: " + s, DateTime.Now);
            }
        }

        public List<string> ReInitLines { get; set; }

        public string LogFilePath
        {
            get
            {
                return szLogFilePath;
            }
        }

        public MessagingTypes.ProtocolTypes ProtocolType
        {
            get
            {
                return eProtocolType;
            }
        }

        public MessagingTypes.ProtocolIdentifier ProtocolIdentifier
        {
            get
            {
                return eProtocolIdentifier;
            }
        }
        
        /// <summary>
        /// Makes up to ten attempts, 100 ms apart, to flush, close and dispose the writer, and logs
        /// each failure to the event log. The loop ends once clLogWriter is null, so a writer that
        /// never closes stays assigned.
        /// </summary>
        private void CloseWriter()
        {
            int iTries = 0;
            bool ok = false;
            while (clLogWriter != null && iTries < 10)
            {
                try
                {
                    clLogWriter.Flush();
                    clLogWriter.Close();
                    clLogWriter.Dispose();
                    clLogWriter = null;
                    ok = true;
                }

                catch (Exception ex)
                {
                    eventLogwriter.WriteError(string.Format("exception closing writer: \n{0}",
                           EM_Exception.GetFullMessage(ex)));
                }

                if (ok)
                {
                    break;
                }

                iTries++;

                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Opens the file for appending with the system default encoding, wraps it in a
        /// synchronized TextWriter and sets CRLF line ends. It makes up to ten attempts 100 ms
        /// apart, and if every attempt fails, clLogWriter keeps its previous value.
        /// </summary>
        private void OpenWriter()
        {
            int iTries = 0;
            bool ok = false;
            while (iTries < 10)
            {
                try
                {
                    // (re)create the logfile writer
                    if (Directory.Exists(szLogFilePath) == false)
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(szLogFilePath));
                    }

                    StreamWriter streamWriter = new StreamWriter(szLogFilePath,
                             true, System.Text.Encoding.Default);

                    clLogWriter = TextWriter.Synchronized(streamWriter);
                    clLogWriter.NewLine = "\r\n";
                    ok = true;
                }

                catch (Exception ex)
                {
                    eventLogwriter.WriteError(string.Format("exception open writer: \n{0}",
                           EM_Exception.GetFullMessage(ex)));
                }

                if (ok)
                {
                    break;
                }

                iTries++;

                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Returns the text before the first underscore: "Srv_Main" gives "Srv", and a name without
        /// an underscore is returned whole.
        /// </summary>
        private string GetSubDir(string LogName)
        {
            string[] TokenList = LogName.Split('_');

            if (TokenList.Length > 0)
                return TokenList[0];

            return "UNKNOWN";
        }

        // ---------- logging --------------

        private void InitProtocolWriter(bool WriteHeadLines)
        {
            // Set before any write, so the WriteMessage calls below see a matching day and do not
            // re-enter this method.
            iDayOfYear = System.DateTime.Now.DayOfYear;

            string sExtension;

            // Only Information files get the .log extension; every other type gets .dev.
            if (eProtocolType == MessagingTypes.ProtocolTypes.Information)
            {
                sExtension = "log";
            }
            else
            {
                sExtension = "dev";
            }

            // Date folder in year_month_day form with four, two and two digits.
            string sYearMonthDay = string.Format("{0:D4}_{1:D2}_{2:D2}",
                                                    DateTime.Today.Year,
                                                    DateTime.Today.Month,
                                                    DateTime.Today.Day);

            string sSubDir = GetSubDir(szLogFilename);

            if (eProtocolType == MessagingTypes.ProtocolTypes.Debugging)
            {
                sSubDir += "\\" + DevelopConst;
            }

            // Pattern is directory\date\subfolder\name_day.ext. For the name "Srv_Main" on day 45,
            // Information gives ...\Srv\Srv_Main_045.log and Debugging gives
            // ...\Srv\Develop\Srv_Main_045.dev.
            szLogFilePath = string.Format("{0}\\{1}\\{2}\\{3}_{4:D3}.{5}",
                                        szLogDirectory,
                                        sYearMonthDay,
                                        sSubDir,
                                        szLogFilename,
                                        iDayOfYear,
                                        sExtension);

            try
            {
                // (re)create the logfile writer
                if (Directory.Exists(Path.GetDirectoryName(szLogFilePath)) == false)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(szLogFilePath));
                }
            }
            catch (Exception ex)
            {
                eventLogwriter.WriteError(string.Format("exception creating directory: \n{0}",
                        EM_Exception.GetFullMessage(ex)));
            }


            // A writer left open, for example on the previous day's file, is closed before the new
            // path is opened.
            if (clLogWriter != null)
            {
                CloseWriter();
            }
            OpenWriter();

            // The header is a start marker naming the path, a blank line, each header line and a
            // closing blank line, all stamped with one time.
            if (WriteHeadLines == true)
            {
                // --------------------
                DateTime dT = DateTime.Now;

                string line = string.Format("---------- start logging {0}", szLogFilePath);
                WriteMessage(FormatProtLine(line, dT));

                WriteMessage(FormatProtLine("", dT));
                for(int i = 0; i < liHeaderLines.Count; i++)
                {
                    WriteMessage(FormatProtLine(liHeaderLines[i], dT));
                }
                WriteMessage(FormatProtLine("", dT));
            }

            // The file is left closed; later writes open it again.
            CloseWriter();            
        }

        /// <summary>
        /// close all files so that logging service can delete ...
        /// </summary>
        public void Close()
        {
            // Writes out a block that still has added lines, appends an end marker to the file,
            // and then disposes eventLogwriter through the empty using block.
            DateTime dT = DateTime.Now;

            if (bAddLineGot == true)
            {
                this.CloseBlock(dT);
            }

            string line = string.Format("---------- end logging {0}", szLogFilePath);
            OpenWriter();

            WriteMessage(FormatProtLine(line, dT));
            CloseWriter();

            using (eventLogwriter)
            {
            }
        }

        /// <summary>
        /// Wraps a single entry so it takes the same formatting and rotation path as a list.
        /// </summary>
        private void WriteMessage(string message)
        {
            WriteMessage(new List<string>() { message });
        }


        /// <summary>
        /// Writes through the current writer and opens it first if it is null; the callers that
        /// opened it close it afterwards. Every exception is caught and sent to the event log, so
        /// write failures never reach the caller.
        /// </summary>
        private void WriteMessage(List<string> messageList)
        {
            string _Method = "WriteMessage";

            // On a new day the file switches and the header is written again before these lines.
            if (this.iDayOfYear != System.DateTime.Now.DayOfYear)
            {
                // neue datei anlegen ...
                this.InitProtocolWriter(true);
            }

            try
            {
                if (clLogWriter == null)
                {
                    OpenWriter();
                }

                clLogWriter.Write(string.Format(""));

                foreach (string textLine in messageList)
                {
                    // CR and CRLF both become LF, so each line break yields exactly one output
                    // line: "a\r\nb" becomes "a\nb".
                    string newTextLine = textLine.Replace("\r", "\n").Replace("\n\n", "\n");

                    // For an eight-character time such as "14:05:09", a WriteSingleLine entry
                    // reads "14:05:09.007 * text" with '*' at index 13, so its continuation lines
                    // get ProtIndent2. Entries shorter than 14 characters, or without the marker
                    // there, get ProtIndent1.
                    if (newTextLine.Length >= 14)
                    {
                        if (newTextLine[13] == '*')
                        {
                            newTextLine = newTextLine.Replace("\n", "\n" + ProtIndent2);
                        }
                        else
                        {
                            newTextLine = newTextLine.Replace("\n", "\n" + ProtIndent1);
                        }
                    }
                    else
                    {
                        newTextLine = newTextLine.Replace("\n", "\n" + ProtIndent1);
                    }

                    // Each piece is written with CRLF, so a multi-line entry becomes several
                    // indented file lines.
                    foreach (string s in newTextLine.Split('\n'))
                    {
                        clLogWriter.WriteLine(s);
                    }
                }

                // Flushed before the size check so that FileInfo sees the bytes just written.
                clLogWriter.Flush();

                // logfile "rotation"
                if (iLogFileMaxSize > 0)
                {
                    FileInfo fi = new FileInfo(szLogFilePath);
                    if (fi != null)
                    {
                        // The 1024L forces long arithmetic; a limit of 10 means 10,485,760 bytes.
                        if (fi.Length >= (iLogFileMaxSize * 1024L * 1024))
                        {
                            clLogWriter.Flush();
                            clLogWriter.Close();
                            clLogWriter.Dispose();
                            clLogWriter = null;

                            string sDir = Path.GetDirectoryName(szLogFilePath);
                            string sFile = Path.GetFileNameWithoutExtension(szLogFilePath);
                            string sExt = Path.GetExtension(szLogFilePath);

                            // Shifts older parts up by one number, deleting any file already at
                            // the target name. With a count of 3 and the file Srv_Main_045.log,
                            // part _002 moves to _003, then _001 to _002, then _000 to _001, and
                            // the old _003 is overwritten.
                            for (int i = iMaxKeepLogfiles; i > 0; i--)
                            {
                                string sOld = string.Format("{0}\\{1}_{2:D3}{3}",
                                                            sDir, sFile, i - 1, sExt);
                                string sNew = string.Format("{0}\\{1}_{2:D3}{3}",
                                                            sDir, sFile, i, sExt);
                                if (File.Exists(sOld))
                                {
                                    try
                                    {
                                        if (File.Exists(sNew))
                                        {
                                            File.Delete(sNew);
                                        }
                                        File.Move(sOld, sNew);
                                    }
                                    catch (Exception ex)
                                    {
                                        eventLogwriter.WriteError(string.Format("function {0} caused exception\n{1}",
                                                _Method, EM_Exception.GetFullMessage(ex)));
                                    }
                                }
                            }

                            try
                            {
                                // The full file becomes part _001, and a new empty file is then
                                // opened at the original path.
                                string sNew = string.Format("{0}\\{1}_{2:D3}{3}",
                                                            sDir, sFile, 1, sExt);
                                if (File.Exists(sNew))
                                {
                                    File.Delete(sNew);
                                }
                                File.Move(szLogFilePath, sNew);
                            }
                            catch (Exception ex)
                            {
                                eventLogwriter.WriteError(string.Format("function {0} caused exception\n{1}",
                                        _Method, EM_Exception.GetFullMessage(ex)));
                            }

                            // Opened directly rather than through OpenWriter, so a failure here
                            // gets no retries and goes to the outer catch.
                            StreamWriter streamWriter = new StreamWriter(szLogFilePath,
                                                         true, System.Text.Encoding.Default);
                            clLogWriter = TextWriter.Synchronized(streamWriter);
                            clLogWriter.NewLine = "\r\n";
                        }
                    }
                    else
                    {
                        eventLogwriter.WriteInformation(string.Format("{0}: {1}", _Method, "pb getting file info"));
                    }
                }
            }
            catch (Exception ex)
            {
                eventLogwriter.WriteError(string.Format("function {0} caused exception\n{1}",
                        _Method, EM_Exception.GetFullMessage(ex)));
            }
        }

        /// <summary>
        /// Prefixes the line with the long time text and three-digit milliseconds, e.g.
        /// "14:05:09.007 text" for 7 ms; the time format follows the current culture.
        /// </summary>
        public string FormatProtLine(string line, DateTime dT)
        {
            return (string.Format("{0}.{1:D3} {2}", dT.ToLongTimeString(), dT.Millisecond, line));
        }

        /// <summary>
        /// start a block of protocol lines
        /// </summary>
        /// <param name="ProtKeyItems"></param>
        /// <param name="firstline"></param>
        public void StartBlock(List<ProtocolHelper.ProtKeyItem> ProtKeyItems, string firstline)
        {
            // initializes the block
            try
            {
                // An open block is closed first; CloseBlock writes it only if lines were added to
                // it.
                if (clProtocolBlock != null)
                {
                    CloseBlock(System.DateTime.Now);
                }

                // The block's start marker takes its time from the first 12 characters of
                // firstline.
                clProtocolBlock = new ProtocolBlock(ProtKeyItems, firstline);
            }
            catch (Exception ex)
            {
                eventLogwriter.WriteError(string.Format("StartBlock caused exception\n{0}",
                        EM_Exception.GetFullMessage(ex)));
            }
        }

        /// <summary>
        /// start a block of protocol lines
        /// </summary>
        /// <param name="ProtKeyItems"></param>
        /// <param name="dT"></param>
        public void StartBlock(List<ProtocolHelper.ProtKeyItem> ProtKeyItems, System.DateTime dT)
        {
            // initializes the block
            try
            {
                if (clProtocolBlock != null)
                {
                    CloseBlock(dT);
                }

                // The start marker is stamped with dT, so the start line of a restarted block
                // matches the time passed in.
                clProtocolBlock = new ProtocolBlock(ProtKeyItems, dT);
            }
            catch (Exception ex)
            {
                eventLogwriter.WriteError(string.Format("StartBlock caused exception\n{0}",
                        EM_Exception.GetFullMessage(ex)));
            }
        }

        /// <summary>
        /// write single line immediately, 
        /// added: save actual block and restore after single line
        /// changed: writing directly to file
        /// </summary>
        /// <param name="line"></param>
        /// <param name="dT"></param>
        public void WriteSingleLine(string line, System.DateTime dT)
        {
            // Writes one line straight to the file, outside any block. An open block is closed
            // first (and written if lines were added), the line goes out with a " * " marker after
            // its timestamp, and then a block with the same keys is started again, so later added
            // lines keep that key set.
            bool bWasOpenBlock = false;
            try
            {
                List<ProtocolHelper.ProtKeyItem> liActBlockKeys = null;
                if (clProtocolBlock != null)
                {
                    bWasOpenBlock = true;
                    // Keys are copied before closing because CloseBlock may set clProtocolBlock to
                    // null.
                    liActBlockKeys = new List<ProtocolHelper.ProtKeyItem>(clProtocolBlock.ProtKeyItems);
                    CloseBlock(dT);
                }

                // write directly to file, so it can also handled if redirect exception
                try
                {
                    this.OpenWriter();
                    // Opening here, rather than relying on a block flush, puts the line in the
                    // file even when no block exists.
                    WriteMessage(string.Format("{0}.{1:D3} * {2}", dT.ToLongTimeString(), dT.Millisecond, line));
                    this.CloseWriter();
                }
                catch (Exception ex)
                {
                    eventLogwriter.WriteError(string.Format("WriteSingleLine caused exception\n{0}\n\ntry to write text:\n{1}",
                            EM_Exception.GetFullMessage(ex), line));
                }

                // The restarted block begins with a fresh start marker at the same dT.
                if (bWasOpenBlock == true)
                {
                    StartBlock(liActBlockKeys, dT);
                }
            }
            catch (Exception ex)
            {
                eventLogwriter.WriteError(string.Format("WriteSingleLine caused exception\n{0}",
                        EM_Exception.GetFullMessage(ex)));
            }
        }


        /// <summary>
        /// add line without flushing, on close block the block is flushed
        /// </summary>
        /// <param name="line"></param>
        /// <param name="dT"></param>
        public void AddSingleLine(string line, System.DateTime dT)
        {
            // Sets the flag first so the next CloseBlock writes the block out. With no block open,
            // a default block keyed by item 700 with the text "Created by service" is started. The
            // line is stamped with dT and reaches the file only through FlushBlock, CloseBlock or
            // Close.
            try
            {
                this.bAddLineGot = true;
                if (clProtocolBlock == null)
                {
                    StartBlock(new List<ProtocolHelper.ProtKeyItem>() { 
                        new ProtocolHelper.ProtKeyItem(700, "Created by service")
                    }, dT);
                }
                clProtocolBlock.AddSingleLine(line, dT);
            }
            catch (Exception ex)
            {
                eventLogwriter.WriteError(string.Format("AddLine caused exception\n{0}",
                        EM_Exception.GetFullMessage(ex)));
            }
        }

        /// <summary>
        /// add line without flushing, on close block the block is flushed
        /// </summary>
        /// <param name="lines"></param>
        /// <param name="dT"></param>
        public void AddMultipleLines(List<string> lines, System.DateTime dT)
        {
            // Unlike AddSingleLine, the lines are stored as given with no timestamp added, and a
            // null list adds nothing.
            try
            {
                this.bAddLineGot = true;
                if (clProtocolBlock == null)
                {
                    StartBlock(new List<ProtocolHelper.ProtKeyItem>() { 
                        new ProtocolHelper.ProtKeyItem(700, "Created by service")
                    }, dT);
                }
                clProtocolBlock.AddMultipleLines(lines);
            }
            catch (Exception ex)
            {
                eventLogwriter.WriteError(string.Format("AddLine caused exception\n{0}",
                        EM_Exception.GetFullMessage(ex)));
            }
        }


        /// <summary>
        /// flush block to logfile
        /// </summary>
        public void FlushBlock()
        {
            // Writes all buffered lines in one WriteMessage call, then empties the list. The block
            // and its keys stay, so later lines continue the same block.
            if (clProtocolBlock != null)
            {
                try
                {
                    this.OpenWriter();
                    WriteMessage(clProtocolBlock.Lines);
                    this.CloseWriter();

                    clProtocolBlock.Lines.Clear();
                }
                catch (Exception ex)
                {
                    eventLogwriter.WriteError(string.Format("CloseBlock caused exception\n{0}",
                            EM_Exception.GetFullMessage(ex)));
                }
            }
        }


        /// <summary>
        /// close a block of protocol lines
        /// </summary>
        /// <param name="dT"></param>
        public void CloseBlock(System.DateTime dT)
        {
            // Appends the end marker to the block, and only when lines were added since the last
            // close is the block written and set to null. The flag is reset in both cases.
            if (clProtocolBlock != null)
            {
                try
                {
                    clProtocolBlock.CloseBlock(dT);
                    if (bAddLineGot == true)
                    {
                        this.FlushBlock();
                        clProtocolBlock = null;
                    }
                    this.bAddLineGot = false;
                }
                catch (Exception ex)
                {
                    eventLogwriter.WriteError(string.Format("CloseBlock caused exception\n{0}",
                            EM_Exception.GetFullMessage(ex)));
                }
            }
        }

        // --------------------------------------------------------------
        // A block consists several protocol lines that should be written at the
        // same time, so a block can be traced together (e.g. in association with error messages)
        private class ProtocolBlock
        {
            /// <summary>
            /// A private copy of the caller's key items, so later changes to their list do not
            /// alter the block's start or end markers.
            /// </summary>
            private List<ProtocolHelper.ProtKeyItem> liProtKeyItems;   // to identify block
            private List<string> slLines;                              // all lines of text

            public List<ProtocolHelper.ProtKeyItem> ProtKeyItems
            {
                get
                {
                    return liProtKeyItems;
                }
            }

            public List<string> Lines
            {
                get
                {
                    return slLines;
                }
                set
                {
                    slLines = value;
                }
            }

            // all values of the key item list are made to a string
            private string SumProtKeysAndValues(List<ProtocolHelper.ProtKeyItem> ProtKeyItems)
            {
                // Each item adds ", Name: Value", where Name comes from ElementKeys, or is
                // "UNKNOWN" when the key is not defined there. An empty list gives an empty
                // string, so the markers carry no key suffix.
                string outString = "";
                for (int i = 0; i < ProtKeyItems.Count; i++)
                {
                    string sKey = "UNKNOWN";
                    if (Enum.IsDefined(typeof(ProtocolHelper.ElementKeys), ProtKeyItems[i].Key))
                    {
                        sKey = Enum.GetName(typeof(ProtocolHelper.ElementKeys), ProtKeyItems[i].Key);
                    }

                    outString += string.Format(", {0}: {1}", sKey, ProtKeyItems[i].Value);
                }
                return outString;
            }

            /// <summary>
            /// Takes its timestamp from firstline, not from the DateTime.Now passed along, because
            /// the main constructor prefers a non-empty firstline.
            /// </summary>
            public ProtocolBlock(List<ProtocolHelper.ProtKeyItem> ProtKeyItems, string firstline)
                : this(ProtKeyItems, DateTime.Now, firstline)
            { }

            public ProtocolBlock(List<ProtocolHelper.ProtKeyItem> ProtKeyItems, System.DateTime dT)
                : this(ProtKeyItems, dT, "")
            { }

            /// <summary>
            /// A null key list becomes an empty one. The first buffered line is the "---------- new
            /// block" marker, timed from firstline when that is not empty and from dT otherwise.
            /// </summary>
            public ProtocolBlock(List<ProtocolHelper.ProtKeyItem> ProtKeyItems, System.DateTime dT, string firstline)
            {
                if(ProtKeyItems == null)
                {
                    this.liProtKeyItems = new List<ProtocolHelper.ProtKeyItem>();
                }
                else
                {
                    this.liProtKeyItems = new List<ProtocolHelper.ProtKeyItem>(ProtKeyItems);
                }

                this.slLines = new List<string>();

                // write block start
                string line = "---------- new block" + this.SumProtKeysAndValues(this.liProtKeyItems);
                if (firstline != "")
                {
                    this.AddSingleLine(line, firstline);
                }
                else
                {
                    this.AddSingleLine(line, dT);
                }
            }

            /// <summary>
            /// write a list of lines
            /// </summary>
            /// <param name="lines">list of lines</param>
            public void AddMultipleLines(List<string> lines)
            {
                // Lines are copied one by one, so later changes to the caller's list do not touch
                // the buffer.
                if (lines != null)
                {
                    for (int i = 0; i < lines.Count; i++)
                    {
                        this.slLines.Add(lines[i]);
                    }
                }
            }


            /// <summary>
            /// write a single line with time information of first line
            /// </summary>
            /// <param name="line"></param>
            /// <param name="firstline"></param>
            public void AddSingleLine(string line, string firstline)
            {
                // Reuses the first 12 characters of firstline as the timestamp, so "14:05:09.007
                // rest" turns line into "14:05:09.007 line"; a shorter firstline falls back to the
                // current time.
                if (firstline.Length >= 12)
                {
                    this.slLines.Add(string.Format("{0} {1}", firstline.Substring(0,12), line));
                }
                else
                {
                    DateTime dT = System.DateTime.Now;
                    this.slLines.Add(string.Format("{0}.{1:D3} {2}", dT.ToLongTimeString(), dT.Millisecond, line));
                }
            }

            /// <summary>
            /// write a single line with given time information
            /// </summary>
            /// <param name="line"></param>
            /// <param name="dT"></param>
            public void AddSingleLine(string line, System.DateTime dT)
            {
                // Same stamp format as FormatProtLine, so block lines and single lines line up in
                // the file.
                this.slLines.Add(string.Format("{0}.{1:D3} {2}", dT.ToLongTimeString(), dT.Millisecond, line));
            }


            /// <summary>
            /// close the block normally without writing to file
            /// </summary>
            /// <param name="dT"></param>
            public void CloseBlock(System.DateTime dT)
            {
                // The end marker repeats the start marker's key summary, so both ends of a block
                // can be matched in the file.
                string line = "---------- end block" + this.SumProtKeysAndValues(this.liProtKeyItems);

                this.AddSingleLine(line, dT);
            }
        } // end class
    }
}
