/*
 * Gives typed access to the GUID, language and settings-changed entries of the Application section
 * of a ParamListIni settings file. The obsolete flat properties and the nested ApplicationSection
 * read and write the same keys in the same Parameters, so both views always agree. Language values
 * are stored as the Language's Sign string and read back by an explicit conversion from string.
 */
using Pelretro.Config;
using static Pelretro.Translation;
using System;

namespace Pelretro.ScanTools
{
   public class ApplicationSettingsIni
      : ParamListIni
   {
      public ApplicationSection Application;

      #region public properties

      #region application

      /// <summary>
      /// Uses the same key as Application.GUID; the attribute makes the compiler warn at each use.
      /// </summary>
      [Obsolete("Use Application.GUID instead")]
      public String Application_GUID
      {
         get
         {
            return (String)this.Parameters.GetParameter("Application", "GUID").ParamValue;
         }

         set
         {
            this.Parameters.SetParamValue("Application", "GUID", value);
         }
      }
      [Obsolete("Use Application.Language instead")]
      public Language Application_Language
      {
         get
         {
            // Casts to string first and then uses Language's explicit conversion from string; the
            // setter stores value.Sign, so a value written here reads back through that
            // conversion.
            return (Language)(String)this.Parameters.GetParameter("Application", "Language").ParamValue;
         }

         set
         {
            this.Parameters.SetParamValue("Application", "Language", value.Sign);
         }
      }
      [Obsolete("Use Application.SettingsFilesChanged instead")]
      public String Application_SettingsFilesChanged
      {
         get
         {
            return (String)this.Parameters.GetParameter("Application", "SettingsFilesChanged").ParamValue;
         }

         set
         {
            this.Parameters.SetParamValue("Application", "SettingsFilesChanged", value);
         }
      }
      #endregion application

      #endregion public properties


      #region protected methods

      protected override ParamList getDefaultParamList()
      {
         return new Pelretro.ScanTools.Parameter.ApplicationSettings().ParamList;
      }
      #endregion protected methods


      #region inner classes

      /// <summary>
      /// Application parameter group for executable configuration
      /// </summary>
      public class ApplicationSection
      {
         /// <summary>
         /// Back reference to the owning instance; every property goes through its Parameters.
         /// </summary>
         ApplicationSettingsIni parameters;

         public ApplicationSection(ApplicationSettingsIni Parameters)
         {
            this.parameters = Parameters;
         }

         /// <summary>
         /// maschinen-kennung
         /// </summary>
         public string GUID
         {
            get
            {
               return (string)this.parameters.Parameters.GetParameter("Application", "GUID").ParamValue;
            }

            set
            {
               this.parameters.Parameters.SetParamValue("Application", "GUID", value);
            }
         }

         /// <summary>
         /// the language for the system categories containing description
         /// </summary>
         public Language Language
         {
            get
            {
               return (Language)(string)this.parameters.Parameters.GetParameter("Application", "Language").ParamValue;
            }

            set
            {
               this.parameters.Parameters.SetParamValue("Application", "Language", value.Sign);
            }
         }

         public string SettingsFilesChanged
         {
            get
            {
               return (string)this.parameters.Parameters.GetParameter("Application", "SettingsFilesChanged").ParamValue;
            }

            set
            {
               this.parameters.Parameters.SetParamValue("Application", "SettingsFilesChanged", value);
            }
         }
      }
      #endregion inner classes


      #region public constructors

      public ApplicationSettingsIni(ConfigFileTree configFileTree, String filename)
          : base(configFileTree, filename)
      {
         // Application is assigned only after the base constructor returns, so it is null while
         // that constructor runs.
         Application = new ApplicationSection(this);
      }
      #endregion public constructors
   }
}
