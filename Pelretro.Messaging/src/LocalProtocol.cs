/*
 * Routes protocol items to one ProtocolWriter per protocol type and deletes old dated log folders.
 * ProcessItem dispatches each item by its item type to the block and line methods. Each of those
 * methods fetches the writer for the item's protocol type from liProtocolWriterList, creating and
 * registering it on first use, and calls it under a lock on that writer. A one-minute timer
 * compares the date with ActualDate and, once per date change, runs RemoveOldLogs on a timer
 * thread. Every writer and file name is built from the comClientStruct given to the constructor,
 * and Dispose stops the timer.
 */
using Pelretro.Core;
using Pelretro.Messaging.ProtocolHelper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace Pelretro.Messaging
{

    public class LocalProtocol : IDisposable
    {//----------------------------------

        #region EventHandling

        private EventLogWriter eventLogwriter;
        /// <summary>
        /// Supplies the module fields used for writer names, header text and the log root folder,
        /// and is read on every writer creation and file-name call.
        /// </summary>
        private MessagingTypes.ComClientEx911 comClientStruct;

      ///<summary>
      ///Create a new LocalProtocol. 
      ///</summary>
        public LocalProtocol(EventLogWriter ExtEventlog, MessagingTypes.ComClientEx911 ExtcomClientStruct)
        {
            eventLogwriter = ExtEventlog;
            comClientStruct = ExtcomClientStruct;

            // With no LocalLogFolder set, no folder is created and RemoveOldLogs later does
            // nothing. A failed CreateDirectory is swallowed, so the constructor still succeeds.
            if (!string.IsNullOrEmpty(comClientStruct.LocalLogFolder))
            {
                try
                {
                    if (!Directory.Exists(comClientStruct.LocalLogFolder))
                    {
                        Directory.CreateDirectory(comClientStruct.LocalLogFolder);
                    }
                }
                catch
                {
                }
            }
            // First fires 60 seconds after construction and then every 60 seconds. CheckMidnight
            // runs on a thread-pool thread, concurrently with the protocol-writing methods.
            tmMidnightTimer = new Timer(this.CheckMidnight, null, 60000, 60000);
        }//ctor

        #endregion
        #region PrivateMembers

        /// <summary>
        /// Holds at most one writer per ProtocolType in practice, because GetProtocolByType only
        /// adds a writer when findProtocolByType finds none for that type.
        /// </summary>
        private List<ProtocolWriter> liProtocolWriterList = new List<ProtocolWriter>();
        private Timer tmMidnightTimer;

        #endregion

      public void ProcessItem(MessagingTypes.ProtocolItem911 PrtSend, MessagingTypes.ProtocolTypes type)
      {
         // Routing uses PrtSend.Type for the target writer.
         switch (PrtSend.ProtocolItemType)
         {
            case MessagingTypes.ProtocolItemTypes.StartProtocolBlock:
               this.StartProtocolBlock(PrtSend.ProtKeyItems, PrtSend.DT, PrtSend.Type);
               break;
            case MessagingTypes.ProtocolItemTypes.AddProtocolLines:
               // Startprotocolblock is necessary in this case
               this.AddProtocolLines(PrtSend.Lines, PrtSend.DT, PrtSend.Type);
               break;
            case MessagingTypes.ProtocolItemTypes.CloseProtocolBlock:
               this.CloseProtocolBlock(PrtSend.DT, PrtSend.Type);
               break;
            case MessagingTypes.ProtocolItemTypes.WriteSingleProtocolLine:
               this.WriteSingleProtocolLine(PrtSend.Line, PrtSend.DT, PrtSend.Type);
               break;
            // FlushLog and any item type not listed above both end in a flush, so an unknown item
            // type flushes rather than being dropped.
            case MessagingTypes.ProtocolItemTypes.FlushLog:
            default:
               this.FlushLog(PrtSend.Type);
               break;
         }
      }//ProcessItem

      /// <summary>
      /// Retention in days: passed to every new ProtocolWriter and used by RemoveOldLogs as the
      /// offset that protects the newest date folders.
      /// </summary>
      private int iLogCycle = 7;

        #region Timings

        /// <summary>
        /// Set at construction, so the first cleanup happens only after the first date change, not
        /// at startup.
        /// </summary>
        private DateTime ActualDate = DateTime.Now;

        #endregion

        #region PublicMethods

        ///<summary>
        /// Some Protocols should be dispatched if they were possible sent before. May some messages will be missing in.
        /// So that is the capability to dispatch Locals protocol file (Comserver Logdirectory) in case of 
        /// connection breaks and reconnections
        ///</summary>     
        ///<returns>an empty string if no protocolwriter is registered for this type, else the filename to the current logfile</returns>
        public string ResendLocalsFile(MessagingTypes.ProtocolTypes type)
        {
            string strRet = "";
            // Does the same first-match search as findProtocolByType and never creates a writer,
            // so a type that has not been written yet yields an empty string.
            ProtocolWriter worker = null;

            //1. Try to find a already registered protocolwriter for this type
            for (int i = 0; i < liProtocolWriterList.Count; i++)
            {
                if (liProtocolWriterList[i].ProtocolType == type)
                {
                    worker = liProtocolWriterList[i];
                    break;
                }
            }
            if (worker != null)
            {
                strRet = worker.LogFilePath;
            }
            return strRet;
        }//ResendLocalsFile

        //-----------------------------------------

        #endregion

        //----------------------------------------

        #region PrivateMethods

        private void RemoveOldLogs()
        {
            try
            {

                if (!string.IsNullOrEmpty(comClientStruct.LocalLogFolder))
                {

                    // Only top-level folders whose names fit the four-two-two date pattern are
                    // candidates. GetDirectories returns them joined to LocalLogFolder, which is
                    // why the candidate below is built with Path.Combine before the exact,
                    // case-sensitive string match.
                    string[] cDirs = Directory.GetDirectories(comClientStruct.LocalLogFolder, "????_??_??");

                    // With iLogCycle 7, i runs from 1 to 1492, so dates from 8 to 1499 days back
                    // are checked. Folders for today and the previous seven days are never
                    // deleted, and folders older than 1499 days are never found.
                    for (int i = 1; i < 1500 - iLogCycle; i++)
                    {
                        DateTime dtDelete = DateTime.Now - new TimeSpan(i + iLogCycle, 0, 0, 0);
                        // Uses the same yyyy_MM_dd form as the date folder in GetProtocolFileName,
                        // so the name matches folders that method created.
                        string cLog = string.Format("{0:D4}_{1:D2}_{2:D2}", dtDelete.Year, dtDelete.Month, dtDelete.Day);
                        string currentDirname = Path.Combine(comClientStruct.LocalLogFolder, cLog);

                        if (cDirs.Contains(currentDirname))
                        {
                            if (Directory.Exists(currentDirname))
                            {
                                bool DestinationExists = true;
                                int iTry = 0;

                                // Maximal 10 Versuche
                                while (iTry < 10)
                                {
                                    iTry++;
                                    string sPathToDelete = currentDirname;
                                    try
                                    {
                                        Directory.Delete(sPathToDelete, true);
                                    }
                                    catch (Exception exp)
                                    {
                                        eventLogwriter.WriteError("Exception removing old protocolfolder["
                                            + sPathToDelete + "]: " + EM_Exception.GetFullMessage(exp));
                                    }

                                    // Success is judged by the folder being gone, not by the
                                    // absence of an exception, so an attempt that throws but still
                                    // removes the folder ends the retries.
                                    if (!Directory.Exists(sPathToDelete))
                                    {
                                        DestinationExists = false;
                                    }


                                    if (DestinationExists)
                                    {
                                        Thread.Sleep(3000);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                } // while (iTry < 10)


                                // Still true only when all ten attempts left the folder in place.
                                // The loop then moves on to the next date.
                                if (DestinationExists)
                                {
                                    eventLogwriter.WriteError("Removing old protocolfolder [" + currentDirname + "] failed!");
                                }
                            } // if Folder exists
                        } // if folder is in Path
                    }//for
                }// if LocalLogFolder exists
            }//try
            catch (Exception ex)
            {
                // Catches failures outside the per-folder retry, such as GetDirectories on a
                // missing or inaccessible root, so the timer callback does not throw.
                eventLogwriter.WriteError(string.Format("Check old logfiles: exception removing old protocolfiles: \n{0}",
                  EM_Exception.GetFullMessage(ex)));
            }
        }//RemoveOldLogs


        #region Protocol writing

        //--------------------------------------

        public void StartProtocolBlock(List<ProtKeyItem> ProtKeyItems, DateTime dT, MessagingTypes.ProtocolTypes type)
        {
            try
            {
                // Always asks for a protocol name ("prt" suffix) and creates the writer if needed.
                // The null check only guards against the factory returning nothing.
                ProtocolWriter worker = GetProtocolByType(type, iLogCycle, true);

                // Creates a protocolwriter if not exists
                if (worker != null)
                {
                    // Locks the writer itself, so calls for the same type from different threads
                    // run one at a time. Calls for different types can run in parallel.
                    lock (worker)
                    {
                        worker.StartBlock(ProtKeyItems, dT);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and never rethrown, so a failing writer does not break the
                // caller. The same applies to the four methods below.
                eventLogwriter.WriteError(string.Format("ComService StartProtocolBlock caused exception\n{0}",
                EM_Exception.GetFullMessage(ex)));
            }
        }//StartProtocolBlock

        //----------------------------------

        public void FlushLog(MessagingTypes.ProtocolTypes type)
        {
            try
            {
                // A flush on a type with no writer yet creates one, registering that type even
                // before any line is written.
                ProtocolWriter worker = GetProtocolByType(type, iLogCycle, true);

                // Creates a protocolwriter if not exists
                if (worker != null)
                {
                    lock (worker)
                    {
                        worker.FlushBlock();
                    }
                }
            }
            catch (Exception ex)
            {
                eventLogwriter.WriteError(string.Format("ComService FlushLog caused exception\n{0}",
                 EM_Exception.GetFullMessage(ex)));
            }
        }//FlushLog

        //-------------------------------------

        public void CloseProtocolBlock(DateTime dT, MessagingTypes.ProtocolTypes type)
        {
            try
            {
                // Looks up by type only, so the block being closed is whichever block that type's
                // writer currently has open.
                ProtocolWriter worker = GetProtocolByType(type, iLogCycle, true);

                // Creates a protocolwriter if not exists
                if (worker != null)
                {
                    lock (worker)
                    {
                        worker.CloseBlock(dT);
                    }
                }
            }
            catch (Exception ex)
            {
                eventLogwriter.WriteError(string.Format("ComService CloseProtocolBlock caused exception\n{0}",
                EM_Exception.GetFullMessage(ex)));
            }
        }//CloseProtocolBlock

        //------------------------------------

        public void AddProtocolLines(List<string> lines, DateTime dT, MessagingTypes.ProtocolTypes type)
        {
            try
            {
                ProtocolWriter worker = GetProtocolByType(type, iLogCycle, true);

                // Creates a protocolwriter if not exists
                if (worker != null)
                {
                    lock (worker)
                    {
                        // The whole list is handed over inside one lock, so lines from another
                        // thread cannot interleave within this call.
                        worker.AddMultipleLines(lines, dT);
                    }
                }
            }
            catch (Exception ex)
            {
                eventLogwriter.WriteError(string.Format("ComService AddProtocolLine caused exception\n{0}",
                EM_Exception.GetFullMessage(ex)));
            }
        }//AddProtocolLines

        //--------------------------------

        public void WriteSingleProtocolLine(string line, DateTime dT, MessagingTypes.ProtocolTypes type)
        {
            try
            {
                ProtocolWriter worker = GetProtocolByType(type, iLogCycle, true);

                // Creates a protocolwriter if not exists
                if (worker != null)
                {
                    lock (worker)
                    {
                        // The single line goes to the same writer as blocks of that type, under
                        // the same lock, so it cannot land inside another thread's
                        // AddMultipleLines call.
                        worker.WriteSingleLine(line, dT);
                    }
                }
            }
            catch (Exception ex)
            {

                eventLogwriter.WriteError(string.Format("ComService WriteSingleProtocolLine caused exception\n{0}",
                EM_Exception.GetFullMessage(ex)));
            }
        }//WriteSingleProtocolLine

        //-------------------------------------

        #region Dispose

        #region IDisposable Support
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            // disposedValue makes further calls no-ops. Only the midnight timer is released, and
            // the registered writers stay in the list.
            if (!disposedValue)
            {
                if (disposing)
                {
                    tmMidnightTimer.Dispose();
                }

                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
        }

        #endregion

        #endregion

        //-------------------------------------

        #endregion

        #endregion

        public string GetLogFilePath(MessagingTypes.ProtocolTypes Type)
        {
            // Lookup only, with no creation. An empty result means nothing has been written for
            // this type yet.
            ProtocolWriter prt = findProtocolByType(Type);
            if (prt != null)
            {
                return prt.LogFilePath;
            }
            return string.Empty;
        }//GetLogFilePath



        #region SupportingMethods

        //-------------------------------------
        public string GetProtocolFileName(MessagingTypes.ProtocolTypes type, string LogDirectory, bool forProtocol)
        {
            // Rebuilds the same name GetProtocolByType gives a writer when forProtocol matches, so
            // the returned path can be compared against a writer's file.
            string cLogName = CreateProtocolName(comClientStruct.MainModuleType, comClientStruct.ModuleID,
               comClientStruct.ModuleType, comClientStruct.ThreadID, comClientStruct.MainModuleIdent, comClientStruct.MainModuleGUID, forProtocol);

            int iDayOfYear = DateTime.Now.DayOfYear;
            // Only Log gets "log". Every other type, Debugging included, gets "dev".
            string cExtension = type == MessagingTypes.ProtocolTypes.Log ? "log" : "dev";

            string cDate = string.Format("{0:D4}_{1:D2}_{2:D2}", DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day);
            // Traced example: for cLogName "A_1_SELF_2_id_g_prt", the subfolder is "A". On day 45
            // a Log file becomes LogDirectory\<date>\A\A_1_SELF_2_id_g_prt_045.log, while
            // Debugging goes to A\Develop with ".dev".
            string cSubDir = GetSubDir(cLogName);
            if (type == MessagingTypes.ProtocolTypes.Debugging)
            {
                cSubDir += "\\Develop";
            }
            // Create Logfilename
            return string.Format("{0}\\{1}\\{2}\\{3}_{4:D3}.{5}", LogDirectory, cDate, cSubDir, cLogName, iDayOfYear, cExtension);
        }//GetProtocolFileName

        //---------------------------------

        private string GetSubDir(string LogName)
        {
            // Returns the text before the first underscore, which is the main module name from
            // CreateProtocolName. A name without underscores is returned whole.
            string[] cParts = LogName.Split('_');
            if (cParts.Length > 0)
            {
                return cParts[0];
            }
            else
            {
                return "UNKNOWN";
            }

        }//GetSubdir

        //---------------------------------


        private void CheckMidnight(object state)
        {
            DateTime TC = DateTime.Now;
            // Compares calendar dates only, so the body runs on the first tick after each date
            // change, about once per day.
            if (TC.Date != this.ActualDate.Date)
            {
                // Store new Date
                this.ActualDate = TC;
                try
                {
                    RemoveOldLogs();
                }
                catch
                {
                }
            }

        }//CheckMidnight

        //---------------------------------

        private string CreateProtocolName(int MainType, int MainID, int ModuleType, int ThreadID, string Ident, string GUID, bool forProtocol)
        {
            string cMainModuleType = MessagingFuncs.GetModuleName(MainType);
            string cSectionModuleType = MessagingFuncs.GetModuleName(ModuleType);
            string cModule = "SELF";
            // "SELF" is used when ModuleType is 0 or equal to MainType. For example, MainType 5
            // with ModuleType 5 gives "SELF", while ModuleType 7 gives the module name for 7.
            if (ModuleType != 0 && ModuleType != MainType)
            {
                cModule = cSectionModuleType;
            }
            // Joins seven fields with underscores and ends in "prt" or "msg". Ident and GUID are
            // inserted unchanged, so underscores inside them add fields, but GetSubDir only reads
            // the first field.
            return string.Format("{0}_{1}_{2}_{3}_{4}_{5}_{6}", cMainModuleType, MainID, cModule, ThreadID, Ident, GUID, forProtocol ? "prt" : "msg");
        }//CreateProtocolname

        //---------------------------------

        private ProtocolWriter findProtocolByType(MessagingTypes.ProtocolTypes type)
        {
            ProtocolWriter worker;
            //1. Try to find a already registered protocolwriter for this type
            for (int i = 0; i < liProtocolWriterList.Count; i++)
            {
                // Returns the first writer whose ProtocolType matches, or null after a full scan
                // of an empty or non-matching list.
                if (liProtocolWriterList[i].ProtocolType == type)
                {
                    worker = liProtocolWriterList[i];
                    return worker;
                }
            }
            return null;
        }//findProtocolByType

        //-------------------------------------

        private ProtocolWriter GetProtocolByType(MessagingTypes.ProtocolTypes type, int LogCycle, bool forProtocol)
        {
            ProtocolWriter worker = findProtocolByType(type);

            // Dont find, create a new one
            if (worker == null)
            {
                // Uses the same name scheme as GetProtocolFileName, so the two stay consistent as
                // long as forProtocol agrees.
                string cLogName = CreateProtocolName(comClientStruct.MainModuleType, comClientStruct.ModuleID, comClientStruct.ModuleType,
                   comClientStruct.ThreadID, comClientStruct.MainModuleIdent, comClientStruct.MainModuleGUID, forProtocol);

                // Module details handed to the new writer as header text. They are read from
                // comClientStruct at creation time, so later changes to the struct are not
                // reflected in an existing writer.
                List<string> HeaderText = new List<string> { 
                                     "\t\t\tMainModuletyp: " + MessagingFuncs.GetModuleName(comClientStruct.MainModuleType),
                                     "\t\t\tModuleID     : " + comClientStruct.ModuleID.ToString(),
                                     "\t\t\tModuletype   : " + MessagingFuncs.GetModuleName(comClientStruct.ModuleType),
                                     "\t\t\tModuleThread : " + comClientStruct.ThreadID.ToString(),
                                     "\t\t\tModuleVersion: " + comClientStruct.ModuleVersion.ToString(),
                                     "\t\t\tModuleGUID   : " + comClientStruct.MainModuleGUID,
                                     "\t\t\tModuleIdent  : " + comClientStruct.MainModuleIdent,
                                     "\t\t\tProcess-ID   : " + comClientStruct.ProcessID.ToString(),
                                     };
                // LogCycle and the identifier built from comClientStruct go to the writer along
                // with this class's event log, so writer errors reach the same log.
                worker = new ProtocolWriter(cLogName, comClientStruct.LocalLogFolder, LogCycle, 10, -1, type,
                   new MessagingTypes.ProtocolIdentifier(comClientStruct.MainModuleType, comClientStruct.ModuleID,
                                                         comClientStruct.ModuleType, comClientStruct.ThreadID, 
                                                         comClientStruct.MainModuleIdent, comClientStruct.MainModuleGUID), 
                   this.eventLogwriter, HeaderText);
                // The list is appended without any lock. Once added, the writer is reused for
                // every later call with this type.
                liProtocolWriterList.Add(worker);
            }

            return worker;

        }//GetProtocolByType
    }

    #endregion

}
