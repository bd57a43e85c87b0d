namespace Pelretro {
    /// <summary>
    ///   Ein stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class TLABELPROFI {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TLABELPROFI() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pelretro.TLABELPROFI", typeof(TLABELPROFI).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AlreadyRunningError {
            get {
                return ResourceManager.GetString("AlreadyRunningError", resourceCulture);
            }
        }
        
        public static string ApplicationSystemFolderError {
            get {
                return ResourceManager.GetString("ApplicationSystemFolderError", resourceCulture);
            }
        }
        
        public static string button_AppSetup_Cancel {
            get {
                return ResourceManager.GetString("button_AppSetup_Cancel", resourceCulture);
            }
        }
        
        public static string button_AppSetup_OK {
            get {
                return ResourceManager.GetString("button_AppSetup_OK", resourceCulture);
            }
        }
        
        public static string button_DBM_Close {
            get {
                return ResourceManager.GetString("button_DBM_Close", resourceCulture);
            }
        }
        
        public static string button_fdb_Cancel {
            get {
                return ResourceManager.GetString("button_fdb_Cancel", resourceCulture);
            }
        }
        
        public static string button_fdb_OK {
            get {
                return ResourceManager.GetString("button_fdb_OK", resourceCulture);
            }
        }
        
        public static string button_LI_Cancel {
            get {
                return ResourceManager.GetString("button_LI_Cancel", resourceCulture);
            }
        }
        
        public static string button_LI_OK {
            get {
                return ResourceManager.GetString("button_LI_OK", resourceCulture);
            }
        }
        
        public static string button_SCE_Abort {
            get {
                return ResourceManager.GetString("button_SCE_Abort", resourceCulture);
            }
        }
        
        public static string button_SCE_Apply {
            get {
                return ResourceManager.GetString("button_SCE_Apply", resourceCulture);
            }
        }
        
        public static string button_UM_Close {
            get {
                return ResourceManager.GetString("button_UM_Close", resourceCulture);
            }
        }
        
        public static string button_UM_Delete {
            get {
                return ResourceManager.GetString("button_UM_Delete", resourceCulture);
            }
        }
        
        public static string button_UM_Save {
            get {
                return ResourceManager.GetString("button_UM_Save", resourceCulture);
            }
        }
        
        public static string buttonLoadLastPrint {
            get {
                return ResourceManager.GetString("buttonLoadLastPrint", resourceCulture);
            }
        }
        
        public static string buttonPrint {
            get {
                return ResourceManager.GetString("buttonPrint", resourceCulture);
            }
        }
        
        public static string buttonSelectAndPrint {
            get {
                return ResourceManager.GetString("buttonSelectAndPrint", resourceCulture);
            }
        }
        
        public static string Caption_CE {
            get {
                return ResourceManager.GetString("Caption_CE", resourceCulture);
            }
        }
        
        public static string Caption_DBM {
            get {
                return ResourceManager.GetString("Caption_DBM", resourceCulture);
            }
        }
        
        public static string Caption_fdb {
            get {
                return ResourceManager.GetString("Caption_fdb", resourceCulture);
            }
        }
        
        public static string Caption_fdb_Replace {
            get {
                return ResourceManager.GetString("Caption_fdb_Replace", resourceCulture);
            }
        }
        
        public static string Caption_LI {
            get {
                return ResourceManager.GetString("Caption_LI", resourceCulture);
            }
        }
        
        public static string Caption_SCE {
            get {
                return ResourceManager.GetString("Caption_SCE", resourceCulture);
            }
        }
        
        public static string caption_Setup {
            get {
                return ResourceManager.GetString("caption_Setup", resourceCulture);
            }
        }
        
        public static string Caption_UM {
            get {
                return ResourceManager.GetString("Caption_UM", resourceCulture);
            }
        }
        
        public static string Caption01 {
            get {
                return ResourceManager.GetString("Caption01", resourceCulture);
            }
        }
        
        public static string Caption02 {
            get {
                return ResourceManager.GetString("Caption02", resourceCulture);
            }
        }
        
        public static string Caption03 {
            get {
                return ResourceManager.GetString("Caption03", resourceCulture);
            }
        }
        
        public static string Caption05 {
            get {
                return ResourceManager.GetString("Caption05", resourceCulture);
            }
        }
        
        public static string Caption06 {
            get {
                return ResourceManager.GetString("Caption06", resourceCulture);
            }
        }
        
        public static string Caption07 {
            get {
                return ResourceManager.GetString("Caption07", resourceCulture);
            }
        }
        
        public static string Caption08 {
            get {
                return ResourceManager.GetString("Caption08", resourceCulture);
            }
        }
        
        public static string Caption09 {
            get {
                return ResourceManager.GetString("Caption09", resourceCulture);
            }
        }
        
        public static string Caption10 {
            get {
                return ResourceManager.GetString("Caption10", resourceCulture);
            }
        }
        
        public static string Caption11 {
            get {
                return ResourceManager.GetString("Caption11", resourceCulture);
            }
        }
        
        public static string checkBoxSystemTables {
            get {
                return ResourceManager.GetString("checkBoxSystemTables", resourceCulture);
            }
        }
        
        public static string ConfigurationError {
            get {
                return ResourceManager.GetString("ConfigurationError", resourceCulture);
            }
        }
        
        public static string ConnectionError {
            get {
                return ResourceManager.GetString("ConnectionError", resourceCulture);
            }
        }
        
        public static string ConnectionRefusedError {
            get {
                return ResourceManager.GetString("ConnectionRefusedError", resourceCulture);
            }
        }
        
        public static string CopyLoadSystemFilesError {
            get {
                return ResourceManager.GetString("CopyLoadSystemFilesError", resourceCulture);
            }
        }
        
        public static string Dokument {
            get {
                return ResourceManager.GetString("Dokument", resourceCulture);
            }
        }
        
        public static string EULA {
            get {
                return ResourceManager.GetString("EULA", resourceCulture);
            }
        }
        
        public static string groupBox_UM_User {
            get {
                return ResourceManager.GetString("groupBox_UM_User", resourceCulture);
            }
        }
        
        public static string InitializeApplicationError {
            get {
                return ResourceManager.GetString("InitializeApplicationError", resourceCulture);
            }
        }
        
        public static string label_AppSetup_Speach {
            get {
                return ResourceManager.GetString("label_AppSetup_Speach", resourceCulture);
            }
        }
        
        public static string label_DBM_Connection {
            get {
                return ResourceManager.GetString("label_DBM_Connection", resourceCulture);
            }
        }
        
        public static string label_DBM_Tables {
            get {
                return ResourceManager.GetString("label_DBM_Tables", resourceCulture);
            }
        }
        
        public static string label_fdb_Prompt {
            get {
                return ResourceManager.GetString("label_fdb_Prompt", resourceCulture);
            }
        }
        
        public static string label_fdb_Replace {
            get {
                return ResourceManager.GetString("label_fdb_Replace", resourceCulture);
            }
        }
        
        public static string label_Info_Text1 {
            get {
                return ResourceManager.GetString("label_Info_Text1", resourceCulture);
            }
        }
        
        public static string label_Info_Text2 {
            get {
                return ResourceManager.GetString("label_Info_Text2", resourceCulture);
            }
        }
        
        public static string label_LI_Password {
            get {
                return ResourceManager.GetString("label_LI_Password", resourceCulture);
            }
        }
        
        public static string label_LI_User {
            get {
                return ResourceManager.GetString("label_LI_User", resourceCulture);
            }
        }
        
        public static string label_LI_UserLogin {
            get {
                return ResourceManager.GetString("label_LI_UserLogin", resourceCulture);
            }
        }
        
        public static string label_SCE_X {
            get {
                return ResourceManager.GetString("label_SCE_X", resourceCulture);
            }
        }
        
        public static string label_SCE_Y {
            get {
                return ResourceManager.GetString("label_SCE_Y", resourceCulture);
            }
        }
        
        public static string label_Support_Text1 {
            get {
                return ResourceManager.GetString("label_Support_Text1", resourceCulture);
            }
        }
        
        public static string label_Support_Text2 {
            get {
                return ResourceManager.GetString("label_Support_Text2", resourceCulture);
            }
        }
        
        public static string label_Support_Text3 {
            get {
                return ResourceManager.GetString("label_Support_Text3", resourceCulture);
            }
        }
        
        public static string label_Support_Text4 {
            get {
                return ResourceManager.GetString("label_Support_Text4", resourceCulture);
            }
        }
        
        public static string label_Support_Text5 {
            get {
                return ResourceManager.GetString("label_Support_Text5", resourceCulture);
            }
        }
        
        public static string label_UM_NewPW {
            get {
                return ResourceManager.GetString("label_UM_NewPW", resourceCulture);
            }
        }
        
        public static string label_UM_RepeatPW {
            get {
                return ResourceManager.GetString("label_UM_RepeatPW", resourceCulture);
            }
        }
        
        public static string label_UM_Rights {
            get {
                return ResourceManager.GetString("label_UM_Rights", resourceCulture);
            }
        }
        
        public static string label_UM_User {
            get {
                return ResourceManager.GetString("label_UM_User", resourceCulture);
            }
        }
        
        public static string labelChoice {
            get {
                return ResourceManager.GetString("labelChoice", resourceCulture);
            }
        }
        
        public static string labelCopies {
            get {
                return ResourceManager.GetString("labelCopies", resourceCulture);
            }
        }
        
        public static string labelData {
            get {
                return ResourceManager.GetString("labelData", resourceCulture);
            }
        }
        
        public static string labelExpirationDateCaption {
            get {
                return ResourceManager.GetString("labelExpirationDateCaption", resourceCulture);
            }
        }
        
        public static string labelLabelName {
            get {
                return ResourceManager.GetString("labelLabelName", resourceCulture);
            }
        }
        
        public static string labelNumber {
            get {
                return ResourceManager.GetString("labelNumber", resourceCulture);
            }
        }
        
        public static string labelPrint {
            get {
                return ResourceManager.GetString("labelPrint", resourceCulture);
            }
        }
        
        public static string labelReprint {
            get {
                return ResourceManager.GetString("labelReprint", resourceCulture);
            }
        }
        
        public static string LicenseError {
            get {
                return ResourceManager.GetString("LicenseError", resourceCulture);
            }
        }
        
        public static string LicenseErrorUnavailable {
            get {
                return ResourceManager.GetString("LicenseErrorUnavailable", resourceCulture);
            }
        }
        
        public static string LocaLogFolderError {
            get {
                return ResourceManager.GetString("LocaLogFolderError", resourceCulture);
            }
        }
        
        public static string PelretroInformation {
            get {
                return ResourceManager.GetString("PelretroInformation", resourceCulture);
            }
        }
        
        public static string PelretroSupport {
            get {
                return ResourceManager.GetString("PelretroSupport", resourceCulture);
            }
        }
        
        public static string MLI_buttonOK {
            get {
                return ResourceManager.GetString("MLI_buttonOK", resourceCulture);
            }
        }
        
        public static string MLI_buttonPrint {
            get {
                return ResourceManager.GetString("MLI_buttonPrint", resourceCulture);
            }
        }
        
        public static string MLI_buttonSave {
            get {
                return ResourceManager.GetString("MLI_buttonSave", resourceCulture);
            }
        }
        
        public static string MLI_Cap_Days {
            get {
                return ResourceManager.GetString("MLI_Cap_Days", resourceCulture);
            }
        }
        
        public static string MLI_Cap_Infinite {
            get {
                return ResourceManager.GetString("MLI_Cap_Infinite", resourceCulture);
            }
        }
        
        public static string MLI_labelABID {
            get {
                return ResourceManager.GetString("MLI_labelABID", resourceCulture);
            }
        }
        
        public static string MLI_labelActivationCode {
            get {
                return ResourceManager.GetString("MLI_labelActivationCode", resourceCulture);
            }
        }
        
        public static string MLI_labelAddress {
            get {
                return ResourceManager.GetString("MLI_labelAddress", resourceCulture);
            }
        }
        
        public static string MLI_labelCustomerID {
            get {
                return ResourceManager.GetString("MLI_labelCustomerID", resourceCulture);
            }
        }
        
        public static string MLI_labelLicenses {
            get {
                return ResourceManager.GetString("MLI_labelLicenses", resourceCulture);
            }
        }
        
        public static string MLI_labelLifetime {
            get {
                return ResourceManager.GetString("MLI_labelLifetime", resourceCulture);
            }
        }
        
        public static string MLI_labelModules {
            get {
                return ResourceManager.GetString("MLI_labelModules", resourceCulture);
            }
        }
        
        public static string MLI_labelName {
            get {
                return ResourceManager.GetString("MLI_labelName", resourceCulture);
            }
        }
        
        public static string MLI_labelSerialNumber {
            get {
                return ResourceManager.GetString("MLI_labelSerialNumber", resourceCulture);
            }
        }
        
        public static string MLI_MSG_Error01 {
            get {
                return ResourceManager.GetString("MLI_MSG_Error01", resourceCulture);
            }
        }
        
        public static string MLI_MSG_Error02 {
            get {
                return ResourceManager.GetString("MLI_MSG_Error02", resourceCulture);
            }
        }
        
        public static string MLI_MSG_Error03 {
            get {
                return ResourceManager.GetString("MLI_MSG_Error03", resourceCulture);
            }
        }
        
        public static string MLI_MSG_Error04 {
            get {
                return ResourceManager.GetString("MLI_MSG_Error04", resourceCulture);
            }
        }
        
        public static string MLI_MSG_Error05 {
            get {
                return ResourceManager.GetString("MLI_MSG_Error05", resourceCulture);
            }
        }
        
        public static string MLI_TitleBar {
            get {
                return ResourceManager.GetString("MLI_TitleBar", resourceCulture);
            }
        }
        
        public static string MsgError01 {
            get {
                return ResourceManager.GetString("MsgError01", resourceCulture);
            }
        }
        
        public static string MsgError02 {
            get {
                return ResourceManager.GetString("MsgError02", resourceCulture);
            }
        }
        
        public static string MsgError03 {
            get {
                return ResourceManager.GetString("MsgError03", resourceCulture);
            }
        }
        
        public static string MsgError04 {
            get {
                return ResourceManager.GetString("MsgError04", resourceCulture);
            }
        }
        
        public static string MsgError05 {
            get {
                return ResourceManager.GetString("MsgError05", resourceCulture);
            }
        }
        
        public static string MsgError06 {
            get {
                return ResourceManager.GetString("MsgError06", resourceCulture);
            }
        }
        
        public static string MsgError07 {
            get {
                return ResourceManager.GetString("MsgError07", resourceCulture);
            }
        }
        
        public static string MsgError08 {
            get {
                return ResourceManager.GetString("MsgError08", resourceCulture);
            }
        }
        
        public static string MsgError09 {
            get {
                return ResourceManager.GetString("MsgError09", resourceCulture);
            }
        }
        
        public static string MsgError10 {
            get {
                return ResourceManager.GetString("MsgError10", resourceCulture);
            }
        }
        
        public static string MsgError12 {
            get {
                return ResourceManager.GetString("MsgError12", resourceCulture);
            }
        }
        
        public static string MsgError13 {
            get {
                return ResourceManager.GetString("MsgError13", resourceCulture);
            }
        }
        
        public static string MsgError14 {
            get {
                return ResourceManager.GetString("MsgError14", resourceCulture);
            }
        }
        
        public static string MsgError15 {
            get {
                return ResourceManager.GetString("MsgError15", resourceCulture);
            }
        }
        
        public static string MsgError16 {
            get {
                return ResourceManager.GetString("MsgError16", resourceCulture);
            }
        }
        
        public static string MsgError17 {
            get {
                return ResourceManager.GetString("MsgError17", resourceCulture);
            }
        }
        
        public static string MsgError18 {
            get {
                return ResourceManager.GetString("MsgError18", resourceCulture);
            }
        }
        
        public static string MsgError19 {
            get {
                return ResourceManager.GetString("MsgError19", resourceCulture);
            }
        }
        
        public static string MsgError20 {
            get {
                return ResourceManager.GetString("MsgError20", resourceCulture);
            }
        }
        
        public static string MsgError21 {
            get {
                return ResourceManager.GetString("MsgError21", resourceCulture);
            }
        }
        
        public static string MsgError22 {
            get {
                return ResourceManager.GetString("MsgError22", resourceCulture);
            }
        }
        
        public static string MsgError23 {
            get {
                return ResourceManager.GetString("MsgError23", resourceCulture);
            }
        }
        
        public static string MsgError24 {
            get {
                return ResourceManager.GetString("MsgError24", resourceCulture);
            }
        }
        
        public static string MsgError25 {
            get {
                return ResourceManager.GetString("MsgError25", resourceCulture);
            }
        }
        
        public static string MsgError26 {
            get {
                return ResourceManager.GetString("MsgError26", resourceCulture);
            }
        }
        
        public static string MsgError27 {
            get {
                return ResourceManager.GetString("MsgError27", resourceCulture);
            }
        }
        
        public static string MsgError28 {
            get {
                return ResourceManager.GetString("MsgError28", resourceCulture);
            }
        }
        
        public static string MsgError29 {
            get {
                return ResourceManager.GetString("MsgError29", resourceCulture);
            }
        }
        
        public static string MsgError30 {
            get {
                return ResourceManager.GetString("MsgError30", resourceCulture);
            }
        }
        
        public static string MsgError31 {
            get {
                return ResourceManager.GetString("MsgError31", resourceCulture);
            }
        }
        
        public static string MsgError32 {
            get {
                return ResourceManager.GetString("MsgError32", resourceCulture);
            }
        }
        
        public static string MsgError33 {
            get {
                return ResourceManager.GetString("MsgError33", resourceCulture);
            }
        }
        
        public static string MsgError34 {
            get {
                return ResourceManager.GetString("MsgError34", resourceCulture);
            }
        }
        
        public static string MsgError35 {
            get {
                return ResourceManager.GetString("MsgError35", resourceCulture);
            }
        }
        
        public static string MsgError36 {
            get {
                return ResourceManager.GetString("MsgError36", resourceCulture);
            }
        }
        
        public static string MsgError37 {
            get {
                return ResourceManager.GetString("MsgError37", resourceCulture);
            }
        }
        
        public static string MsgError38 {
            get {
                return ResourceManager.GetString("MsgError38", resourceCulture);
            }
        }
        
        public static string MsgError39 {
            get {
                return ResourceManager.GetString("MsgError39", resourceCulture);
            }
        }
        
        public static string MsgError40 {
            get {
                return ResourceManager.GetString("MsgError40", resourceCulture);
            }
        }
        
        public static string MsgError41 {
            get {
                return ResourceManager.GetString("MsgError41", resourceCulture);
            }
        }
        
        public static string MsgError42 {
            get {
                return ResourceManager.GetString("MsgError42", resourceCulture);
            }
        }
        
        public static string MsgError43 {
            get {
                return ResourceManager.GetString("MsgError43", resourceCulture);
            }
        }
        
        public static string MsgError44 {
            get {
                return ResourceManager.GetString("MsgError44", resourceCulture);
            }
        }
        
        public static string MsgError45 {
            get {
                return ResourceManager.GetString("MsgError45", resourceCulture);
            }
        }
        
        public static string MsgError46 {
            get {
                return ResourceManager.GetString("MsgError46", resourceCulture);
            }
        }
        
        public static string MsgError47 {
            get {
                return ResourceManager.GetString("MsgError47", resourceCulture);
            }
        }
        
        public static string MsgError48 {
            get {
                return ResourceManager.GetString("MsgError48", resourceCulture);
            }
        }
        
        public static string MsgError49 {
            get {
                return ResourceManager.GetString("MsgError49", resourceCulture);
            }
        }
        
        public static string MsgError50 {
            get {
                return ResourceManager.GetString("MsgError50", resourceCulture);
            }
        }
        
        public static string MsgError51 {
            get {
                return ResourceManager.GetString("MsgError51", resourceCulture);
            }
        }
        
        public static string MsgError52 {
            get {
                return ResourceManager.GetString("MsgError52", resourceCulture);
            }
        }
        
        public static string MsgError53 {
            get {
                return ResourceManager.GetString("MsgError53", resourceCulture);
            }
        }
        
        public static string MsgError54 {
            get {
                return ResourceManager.GetString("MsgError54", resourceCulture);
            }
        }
        
        public static string MsgInfo01 {
            get {
                return ResourceManager.GetString("MsgInfo01", resourceCulture);
            }
        }
        
        public static string MsgInfo02 {
            get {
                return ResourceManager.GetString("MsgInfo02", resourceCulture);
            }
        }
        
        public static string MsgInfo03 {
            get {
                return ResourceManager.GetString("MsgInfo03", resourceCulture);
            }
        }
        
        public static string MsgInfo08 {
            get {
                return ResourceManager.GetString("MsgInfo08", resourceCulture);
            }
        }
        
        public static string MsgInfo09 {
            get {
                return ResourceManager.GetString("MsgInfo09", resourceCulture);
            }
        }
        
        public static string MsgInfo10 {
            get {
                return ResourceManager.GetString("MsgInfo10", resourceCulture);
            }
        }
        
        public static string MsgInfo11 {
            get {
                return ResourceManager.GetString("MsgInfo11", resourceCulture);
            }
        }
        
        public static string MsgInfo12 {
            get {
                return ResourceManager.GetString("MsgInfo12", resourceCulture);
            }
        }
        
        public static string MsgInfo13 {
            get {
                return ResourceManager.GetString("MsgInfo13", resourceCulture);
            }
        }
        
        public static string SettingsFilesReadError {
            get {
                return ResourceManager.GetString("SettingsFilesReadError", resourceCulture);
            }
        }
        
        public static string SystemFilesReadError {
            get {
                return ResourceManager.GetString("SystemFilesReadError", resourceCulture);
            }
        }
        
        public static string SystemFolderError {
            get {
                return ResourceManager.GetString("SystemFolderError", resourceCulture);
            }
        }
        
        public static string TempFolderError {
            get {
                return ResourceManager.GetString("TempFolderError", resourceCulture);
            }
        }
        
        public static string toolStripMenuItem_CE_CheckAndComplete {
            get {
                return ResourceManager.GetString("toolStripMenuItem_CE_CheckAndComplete", resourceCulture);
            }
        }
        
        public static string toolStripMenuItem_CE_Close {
            get {
                return ResourceManager.GetString("toolStripMenuItem_CE_Close", resourceCulture);
            }
        }
        
        public static string toolStripMenuItem_CE_CM_Copy {
            get {
                return ResourceManager.GetString("toolStripMenuItem_CE_CM_Copy", resourceCulture);
            }
        }
        
        public static string toolStripMenuItem_CE_CM_Cut {
            get {
                return ResourceManager.GetString("toolStripMenuItem_CE_CM_Cut", resourceCulture);
            }
        }
        
        public static string toolStripMenuItem_CE_CM_Delete {
            get {
                return ResourceManager.GetString("toolStripMenuItem_CE_CM_Delete", resourceCulture);
            }
        }
        
        public static string toolStripMenuItem_CE_CM_Paste {
            get {
                return ResourceManager.GetString("toolStripMenuItem_CE_CM_Paste", resourceCulture);
            }
        }
        
        public static string toolStripMenuItem_CE_CM_Redo {
            get {
                return ResourceManager.GetString("toolStripMenuItem_CE_CM_Redo", resourceCulture);
            }
        }
        
        public static string toolStripMenuItem_CE_CM_SelectAll {
            get {
                return ResourceManager.GetString("toolStripMenuItem_CE_CM_SelectAll", resourceCulture);
            }
        }
        
        public static string toolStripMenuItem_CE_Comment {
            get {
                return ResourceManager.GetString("toolStripMenuItem_CE_Comment", resourceCulture);
            }
        }
        
        public static string toolStripMenuItem_CE_CommentOut {
            get {
                return ResourceManager.GetString("toolStripMenuItem_CE_CommentOut", resourceCulture);
            }
        }
        
        public static string toolStripMenuItem_CE_Copy {
            get {
                return ResourceManager.GetString("toolStripMenuItem_CE_Copy", resourceCulture);
            }
        }
        
        public static string toolStripMenuItem_CE_Cut {
            get {
                return ResourceManager.GetString("toolStripMenuItem_CE_Cut", resourceCulture);
            }
        }
        
        public static string toolStripMenuItem_CE_Delete {
            get {
                return ResourceManager.GetString("toolStripMenuItem_CE_Delete", resourceCulture);
            }
        }
        
        public static string toolStripMenuItem_CE_Edit {
            get {
                return ResourceManager.GetString("toolStripMenuItem_CE_Edit", resourceCulture);
            }
        }
        
        public static string toolStripMenuItem_CE_Extra {
            get {
                return ResourceManager.GetString("toolStripMenuItem_CE_Extra", resourceCulture);
            }
        }
        
        public static string toolStripMenuItem_CE_File {
            get {
                return ResourceManager.GetString("toolStripMenuItem_CE_File", resourceCulture);
            }
        }
        
        public static string toolStripMenuItem_CE_LeftWindow {
            get {
                return ResourceManager.GetString("toolStripMenuItem_CE_LeftWindow", resourceCulture);
            }
        }
        
        public static string toolStripMenuItem_CE_New {
            get {
                return ResourceManager.GetString("toolStripMenuItem_CE_New", resourceCulture);
            }
        }
        
        public static string toolStripMenuItem_CE_Open {
            get {
                return ResourceManager.GetString("toolStripMenuItem_CE_Open", resourceCulture);
            }
        }
        
        public static string toolStripMenuItem_CE_Paste {
            get {
                return ResourceManager.GetString("toolStripMenuItem_CE_Paste", resourceCulture);
            }
        }
        
        public static string toolStripMenuItem_CE_Redo {
            get {
                return ResourceManager.GetString("toolStripMenuItem_CE_Redo", resourceCulture);
            }
        }
        
        public static string toolStripMenuItem_CE_RightWindow {
            get {
                return ResourceManager.GetString("toolStripMenuItem_CE_RightWindow", resourceCulture);
            }
        }
        
        public static string toolStripMenuItem_CE_Save {
            get {
                return ResourceManager.GetString("toolStripMenuItem_CE_Save", resourceCulture);
            }
        }
        
        public static string toolStripMenuItem_CE_Search {
            get {
                return ResourceManager.GetString("toolStripMenuItem_CE_Search", resourceCulture);
            }
        }
        
        public static string toolStripMenuItem_CE_SelectAll {
            get {
                return ResourceManager.GetString("toolStripMenuItem_CE_SelectAll", resourceCulture);
            }
        }
        
        public static string toolStripMenuItem_CE_Uncomment {
            get {
                return ResourceManager.GetString("toolStripMenuItem_CE_Uncomment", resourceCulture);
            }
        }
        
        public static string toolStripMenuItemClose {
            get {
                return ResourceManager.GetString("toolStripMenuItemClose", resourceCulture);
            }
        }
        
        public static string toolStripMenuItemDBManagement {
            get {
                return ResourceManager.GetString("toolStripMenuItemDBManagement", resourceCulture);
            }
        }
        
        public static string toolStripMenuItemEdit {
            get {
                return ResourceManager.GetString("toolStripMenuItemEdit", resourceCulture);
            }
        }
        
        public static string toolStripMenuItemEditor {
            get {
                return ResourceManager.GetString("toolStripMenuItemEditor", resourceCulture);
            }
        }
        
        public static string toolStripMenuItemExtra {
            get {
                return ResourceManager.GetString("toolStripMenuItemExtra", resourceCulture);
            }
        }
        
        public static string toolStripMenuItemFile {
            get {
                return ResourceManager.GetString("toolStripMenuItemFile", resourceCulture);
            }
        }
        
        public static string toolStripMenuItemHelp {
            get {
                return ResourceManager.GetString("toolStripMenuItemHelp", resourceCulture);
            }
        }
        
        public static string toolStripMenuItemInfo {
            get {
                return ResourceManager.GetString("toolStripMenuItemInfo", resourceCulture);
            }
        }
        
        public static string toolStripMenuItemLabels {
            get {
                return ResourceManager.GetString("toolStripMenuItemLabels", resourceCulture);
            }
        }
        
        public static string toolStripMenuItemLanguage {
            get {
                return ResourceManager.GetString("toolStripMenuItemLanguage", resourceCulture);
            }
        }
        
        public static string toolStripMenuItemPrint {
            get {
                return ResourceManager.GetString("toolStripMenuItemPrint", resourceCulture);
            }
        }
        
        public static string toolStripMenuItemPrinterSettings {
            get {
                return ResourceManager.GetString("toolStripMenuItemPrinterSettings", resourceCulture);
            }
        }
        
        public static string toolStripMenuItemReset {
            get {
                return ResourceManager.GetString("toolStripMenuItemReset", resourceCulture);
            }
        }
        
        public static string toolStripMenuItemSupport {
            get {
                return ResourceManager.GetString("toolStripMenuItemSupport", resourceCulture);
            }
        }
        
        public static string toolStripMenuItemUserManagement {
            get {
                return ResourceManager.GetString("toolStripMenuItemUserManagement", resourceCulture);
            }
        }
        
        public static string WaitForMessagingService {
            get {
                return ResourceManager.GetString("WaitForMessagingService", resourceCulture);
            }
        }
    }
}
