/*
 * Reads the list of folders to keep from an application start INI given as a stream. The
 * KeepFolder section holds a Count and numbered entries such as 1.FolderName and 2.FolderName.
 * KeepFolderSection reads them through the owning AppStartIni's Parameters, and
 * KeepFolderDescription resolves one numbered entry. KeepFolderList walks ids 1 to Count and
 * collects only the entries that have a non-empty folder name.
 */
using Pelretro.Config;
using System.Collections.Generic;
using System.IO;

namespace Pelretro.ScanTools
{
   public class AppStartIni : ParamListIni
   {
      public KeepFolderSection KeepFolder;

      protected override ParamList getDefaultParamList()
      {
         return new Pelretro.ScanTools.Parameter.AppStart().ParamList;
      }

      public AppStartIni(StreamReader IniContent)
      {
         // Init loads the stream content before KeepFolder is built, so the section reads
         // parameters that are already parsed.
         Init(IniContent);
         KeepFolder = new KeepFolderSection(this);
      }

      /// <summary>
      /// Keep folder parameter group
      /// </summary>
      public class KeepFolderSection
      {
         AppStartIni appStartIni;

         public KeepFolderSection(AppStartIni AppStartIni)
         {
            this.appStartIni = AppStartIni;
         }

         /// <summary>
         /// Count of keep folders
         /// </summary>
         public int Count
         {
            get
            {
               return (int)this.appStartIni.Parameters.GetParameter("KeepFolder", "Count").ParamValue;
            }

            set
            {
               this.appStartIni.Parameters.SetParamValue("KeepFolder", "Count", value);
            }
         }

         public KeepFolderDescription GetKeepFolderDescription(int id)
         {
            return this[id];
         }

         public class KeepFolderDescription
         {
            private int id;
            private AppStartIni appStartIni;

            public KeepFolderDescription(AppStartIni appStartIni, int id)
            {
               this.appStartIni = appStartIni;
               this.id = id;
            }

            private string getKeepFolderParamName(string paramName, int Id)
            {
               // Inserts the id into the pattern: "{0}.FolderName" with id 3 gives "3.FolderName".
               return string.Format(paramName, Id);
            }

            public object getKeepFolderParam(string paramName, int Id, object defaultValue)
            {
               var iniValue = this.appStartIni.Parameters.GetParameter("KeepFolder", getKeepFolderParamName(paramName, Id));
               // When GetParameter gives null, the caller's default is returned instead of a
               // value.
               if (iniValue == null)
               {
                  return defaultValue;
               }
               else
               {
                  return iniValue.ParamValue;
               }
            }

            /// <summary>
            /// Value is defined (true) / not defined (false)
            /// </summary>
            public bool Defined
            {
               get
               {
                  // An entry counts as defined unless its FolderName is the empty string, which is
                  // also what a missing key yields.
                  return this.FolderName != string.Empty;
               }
            }

            /// <summary>
            /// Keep folder 
            /// </summary>
            public string FolderName
            {
               get
               {
                  return (string)getKeepFolderParam("{0}.FolderName", this.id, string.Empty);
               }
            }
         }

         public KeepFolderDescription this[int id]
         {
            get
            {
               // Returns null instead of an object for ids whose folder name is empty or missing,
               // so callers must test for null.
               var desc = new KeepFolderDescription(this.appStartIni, id);
               if (!desc.Defined)
               {
                  return null;
               }
               else
               {
                  return desc;
               }
            }
         }

         /// <summary>
         /// Returns a list of keep folders
         /// </summary>
         public List<string> KeepFolderList
         {
            get
            {
               var folderList = new List<string>();

               int keepFolderCount = (int)this.appStartIni.Parameters.GetParameter("KeepFolder", "Count").ParamValue;
               // A Count of zero or less gives an empty list, and ids start at 1; example: Count 3
               // with no 2.FolderName gives the folders of ids 1 and 3.
               if (keepFolderCount > 0)
               {
                  for (int keepId = 1; keepId <= keepFolderCount; keepId++)
                  {
                     var keepDesc = this.appStartIni.KeepFolder[keepId];
                     if (keepDesc != null)
                     {
                        folderList.Add(keepDesc.FolderName);
                     }
                  }
               }
               return folderList;
            }
         }
      }
   }
}
