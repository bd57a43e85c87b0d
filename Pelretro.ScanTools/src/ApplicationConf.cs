/*
 * Gives typed access to an application's .conf file, named after the application and placed in the
 * given folder. Four section objects each keep a reference to this ParamListIni instance and read
 * or write its Parameters by section and key name on every access, so they hold no values of their
 * own. The constructor blanks the stored system folder when the message service supplies it. It
 * also fills in a local log folder next to the executing assembly when none is configured. Every
 * getter unboxes the stored value, so that value must have exactly the type the cast names.
 */
using System;
using Pelretro.Config;
using System.IO;

namespace Pelretro.ScanTools
{
   public class ApplicationConf
       : ParamListIni
   {
       #region public fields

      public ApplicationSection Application;
      public SystemSection PelretroSystem;
      public MessagingSection Messaging;
      public LogFileSection LogFile;

       #endregion public fields


       #region private fields

       /// <summary>
       /// Set only in the constructor; it switches SystemFolder between the stored value and the
       /// %SYSTEM% placeholder and is passed to the default parameter list.
       /// </summary>
       private bool msgServiceForSystemfolder;

       #endregion private fields


       #region protected methods

       protected override ParamList getDefaultParamList()
       {
          // Builds the default list from the current flag value.
          return new Pelretro.ScanTools.Parameter.ApplicationConf(this.msgServiceForSystemfolder).ParamList;
       }
       #endregion protected methods


       #region public properties

       public Boolean MsgServiceForSystemfolder
       {
         get { return this.msgServiceForSystemfolder; }
       }
       #endregion public properties


       #region public constructors

       /// <summary>
       /// Delegates with the flag false, so SystemFolder is read from and written to the file.
       /// </summary>
       public ApplicationConf(string applicationFolder, string applicationName)
           : this(applicationFolder, applicationName, false)
       {
       }

       /// <param name="applicationFolder">folder containing the application executable - don't pass Assembly.GetExecutingAssembly().Location, because the unit test dll and the console test .exe exist in different folders</param>
       /// <param name="MsgServiceForSystemfolder">indicates that the system folder will read by service message and not through conf file</param>

       public ApplicationConf(string applicationFolder, string applicationName, Boolean MsgServiceForSystemfolder)
           : base(null, Path.Combine(applicationFolder, applicationName + ".conf"))
       {
         // The file path is applicationName plus .conf inside applicationFolder, e.g. "Scan" gives
         // Scan.conf; the flag is stored before the sections are built because SystemSection reads
         // it on every access.
         this.msgServiceForSystemfolder = MsgServiceForSystemfolder;

         if (this.msgServiceForSystemfolder)
         {
            // Clears a SystemFolder value left in the file when the message service supplies it;
            // the check skips setting a value that is already empty.
            if ((string)Parameters.GetParameter("System", "SystemFolder").ParamValue != String.Empty)
            {
               Parameters.SetParamValue("System", "SystemFolder", String.Empty);
            }
         }

         // The sections wrap this instance and must exist before the check below, since
         // LocalLogFolder is read through LogFile.
         Application = new ApplicationSection(this);
         PelretroSystem = new SystemSection(this);
         Messaging = new MessagingSection(this);
         LogFile = new LogFileSection(this);

         // An empty or whitespace LocalLogFolder is replaced by a Log.local folder beside the
         // executing assembly, e.g. an assembly in folder X gives X\Log.local; the value is set
         // into the parameters, not only returned.
         if(String.IsNullOrWhiteSpace(LogFile.LocalLogFolder))
         {
            LogFile.LocalLogFolder = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "Log.local");
         }
       }
       #endregion public constructors


       #region inner classes

      /// <summary>
      /// Application parameter group for executable configuration
      /// </summary>
      public class ApplicationSection
      {
         /// <summary>
         /// Every section keeps only this back reference; the values live in the shared Parameters
         /// of the owning ApplicationConf.
         /// </summary>
         private ApplicationConf applicationConf;

         public ApplicationSection(ApplicationConf ApplicationConf)
         {
            applicationConf = ApplicationConf;
         }

         public string Version
         {
            get
            {
               return (string)applicationConf.Parameters.GetParameter("Application", "Version").ParamValue;
            }

            set
            {
               applicationConf.Parameters.SetParamValue("Application", "Version", value);
            }
         }

         /// <summary>
         /// it's the notation of the ID however there is another ID in the ApplicationSettingsIni
         /// </summary>
         public int AppId
         {
            // Stored under key ID of section Application; the getter unboxes to int, so the stored
            // value must be an Int32.
            get
            {
               return (int)applicationConf.Parameters.GetParameter("Application", "ID").ParamValue;
            }

            set
            {
               applicationConf.Parameters.SetParamValue("Application", "ID", value);
            }
         }
      }

      /// <summary>
      /// System parameter group for executable configuration
      /// </summary>
      public class SystemSection
      {
         private ApplicationConf applicationConf;

         public SystemSection(ApplicationConf ApplicationConf)
         {
            applicationConf = ApplicationConf;
         }

         public string SytemFolder
         {
            get
            {
               // With the message-service flag set, the getter returns the literal %SYSTEM%
               // instead of the stored value, and the setter ignores the value given and stores an
               // empty string, keeping the file entry blank.
               if (!applicationConf.MsgServiceForSystemfolder)
               {
                  return (string)applicationConf.Parameters.GetParameter("System", "SystemFolder").ParamValue;
               }
               else
               {
                  return "%SYSTEM%";
               }
            }

            set
            {
               if (!applicationConf.MsgServiceForSystemfolder)
               {
                  applicationConf.Parameters.SetParamValue("System", "SystemFolder", value);
               }
               else
               {
                  applicationConf.Parameters.SetParamValue("System", "SystemFolder", String.Empty);
               }
            }
         }

         public string TempFolder
         {
            get
            {
               return (string)applicationConf.Parameters.GetParameter("System", "TempFolder").ParamValue;
            }

            set
            {
               applicationConf.Parameters.SetParamValue("System", "TempFolder", value);
            }
         }

         public String CfgIdent
         {
            get
            {
               string cfgIdent = (string)applicationConf.Parameters.GetParameter("System", "CfgIdent").ParamValue;
               // An empty or missing CfgIdent yields the default pattern %APP_NAME%_%APP_ID%
               // without storing it, so the file keeps its empty value.
               if (String.IsNullOrEmpty(cfgIdent))
               {  // not set -> use default
                  cfgIdent = "%APP_NAME%_%APP_ID%";
               }

               return cfgIdent;
            }

            set
            {
               applicationConf.Parameters.SetParamValue("System", "CfgIdent", value);
            }
         }
      }

      /// <summary>
      /// Messaging parameter group for executable configuration
      /// </summary>
      public class MessagingSection
      {
         private ApplicationConf applicationConf;

         public MessagingSection(ApplicationConf ApplicationConf)
         {
            applicationConf = ApplicationConf;
         }

         public string Host
         {
            get
            {
               return (string)applicationConf.Parameters.GetParameter("Messaging", "Host").ParamValue;
            }

            set
            {
               applicationConf.Parameters.SetParamValue("Messaging", "Host", value);
            }
         }

         public int Port
         {
            get
            {
               return (int)applicationConf.Parameters.GetParameter("Messaging", "Port").ParamValue;
            }

            set
            {
               applicationConf.Parameters.SetParamValue("Messaging", "Port", value);
            }
         }

         /// <summary>
         /// Key names differ from property names here: PortLicense uses Port.License and
         /// MaxWaitSeconds uses MaxWaitSecs.
         /// </summary>
         public int PortLicense
         {
            get
            {
               return (int)applicationConf.Parameters.GetParameter("Messaging", "Port.License").ParamValue;
            }

            set
            {
               applicationConf.Parameters.SetParamValue("Messaging", "Port.License", value);
            }
         }

         public int MaxWaitSeconds
         {
            get
            {
               return (int)applicationConf.Parameters.GetParameter("Messaging", "MaxWaitSecs").ParamValue;
            }

            set
            {
               applicationConf.Parameters.SetParamValue("Messaging", "MaxWaitSecs", value);
            }
         }

         public int MaxTries
         {
            get
            {
               return (int)applicationConf.Parameters.GetParameter("Messaging", "MaxTries").ParamValue;
            }

            set
            {
               applicationConf.Parameters.SetParamValue("Messaging", "MaxTries", value);
            }
         }
      }

      /// <summary>
      /// LogFile parameter group for executable configuration
      /// </summary>
      public class LogFileSection
      {
         private ApplicationConf applicationConf;

         public LogFileSection(ApplicationConf ApplicationConf)
         {
            applicationConf = ApplicationConf;
         }

         public Int32 DebugLevel
         {
            get
            {
               return (int)applicationConf.Parameters.GetParameter("LogFile", "DebugLevel").ParamValue;
            }

            set
            {
               applicationConf.Parameters.SetParamValue("LogFile", "DebugLevel", value);
            }
         }

         public Boolean SupportLogLocalEnabled
         {
            get
            {
               // Keys use dotted names such as SupportLog.Local.Enable; these getters unbox to
               // Boolean, so the stored value must be a bool.
               return (Boolean)applicationConf.Parameters.GetParameter("LogFile", "SupportLog.Local.Enable").ParamValue;
            }

            set
            {
               applicationConf.Parameters.SetParamValue("LogFile", "SupportLog.Local.Enable", value);
            }
         }

         public Boolean DevelopLogEnabled
         {
            get
            {
               return (Boolean)applicationConf.Parameters.GetParameter("LogFile", "DevelopLog.Enable").ParamValue;
            }

            set
            {
               applicationConf.Parameters.SetParamValue("LogFile", "DevelopLog.Enable", value);
            }
         }

         public Boolean DevelopLogRemoteEnabled
         {
            get
            {
               return (Boolean)applicationConf.Parameters.GetParameter("LogFile", "DevelopLog.Remote.Enable").ParamValue;
            }

            set
            {
               applicationConf.Parameters.SetParamValue("LogFile", "DevelopLog.Remote.Enable", value);
            }
         }

         public String LocalLogFolder
         {
            get
            {
               // Not empty right after construction, because the constructor replaces an empty
               // value with the Log.local default.
               return (string)applicationConf.Parameters.GetParameter("LogFile", "LocalLogFolder").ParamValue;
            }

            set
            {
               applicationConf.Parameters.SetParamValue("LogFile", "LocalLogFolder", value);
            }
         }
      }
      #endregion inner classes
   }
}
