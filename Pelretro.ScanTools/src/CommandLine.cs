/*
 * Restarts the running executable and makes the new copy wait until the old one has ended.
 * RestartThisProcess launches the same executable with the wait argument. It then polls for up to
 * five seconds until the child exits or shows threads. HandleCommandLineWait, when it finds that
 * argument among its own arguments, sleeps in 100 ms steps until only one process with its file
 * name remains, so the two copies do not run side by side.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace Pelretro.ScanTools
{
   public class CommandLine
   {
      #region inner class

      private class argumentNameEqualityComparer : IEqualityComparer<String>
      {
         /// <summary>
         /// Compares case-insensitively over the shorter string's length only, so an argument that
         /// starts with the command counts as equal, and an '=' met before any mismatch makes them
         /// unequal. Example: "/WaitProcessTermination=1" equals the command because the loop stops
         /// at index 22, before the '='.
         /// </summary>
         public Boolean Equals(String arg1, String arg2)
         {
            if (arg1 == null && arg2 == null)
            {
               return true;
            }

            if (arg1 == null || arg2 == null)
            {
               return false;
            }

            for (int i = 0; i < arg1.Length && i < arg2.Length; i++)
            {
               if (arg1[i] == '=' || arg2[i] == '=')
               {
                  return false;
               }

               if (Char.ToUpperInvariant(arg1[i]) != Char.ToUpperInvariant(arg2[i]))
               {
                  return false;
               }
            }

            return true;
         }

         public Int32 GetHashCode(String arg)
         {
            if (arg == null)
            {
               return 0;
            }

            return arg.Split('=')[0].ToUpperInvariant().GetHashCode();
         }
      }
      #endregion inner class


      #region private constants

      private const string waitProcessTerminationCommand = "/WaitProcessTermination";
      #endregion private constants


      #region public methods

      /// <summary>
      /// waits until all other process instances of this process are terminated (if started with the wait argument).
      /// </summary>
      public static void HandleCommandLineWait()
      {
         String[] args = Environment.GetCommandLineArgs();
         if (args.Contains(waitProcessTerminationCommand, new argumentNameEqualityComparer()))
         {
            string processName = Path.GetFileNameWithoutExtension(args[0]);
            Process[] procesList;
            // Has no timeout: the count includes this process, so the loop ends only once every
            // other process with this file name has exited.
            do
            {
               procesList = Process.GetProcessesByName(processName);
               Thread.Sleep(100);
            } while (procesList.Count() > 1);
         }
      }

      /// <summary>
      /// Starts a new process
      /// The new process waits for the termination of this process
      /// </summary>
      /// <returns>returns true if the new process was started</returns>
      public static bool RestartThisProcess()
      {
         String[] args = Environment.GetCommandLineArgs();

         string processName = args[0];
         if (processName.Contains(".vshost"))
         {
            return false;
         }

         //Start stopwatch to avoid endless loop if new process could not be started
         var timer = new Stopwatch();
         timer.Start();
         // The child gets the wait argument, so it blocks in HandleCommandLineWait until this
         // process ends; Process.Start returns null when no new process was started.
         Process newprocess = Process.Start(processName, waitProcessTerminationCommand);
         if (newprocess == null)
         {
            return false;
         }

         // Leaves early when the child has exited or reports at least one thread; the stopwatch
         // caps the wait at 5000 ms.
         while (timer.ElapsedMilliseconds < 5000
            && !(newprocess.HasExited
                 || (newprocess.Threads != null && newprocess.Threads.Count > 0)))
         {
            Thread.Sleep(100);
         }

         return !newprocess.HasExited
                && newprocess.Threads != null
                && newprocess.Threads.Count > 0;
      }
      #endregion public methods
   }
}
