namespace LORVENIA.Tuercontroller.Service.BusinessLayer {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ModelText {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ModelText() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LORVENIA.Tuercontroller.Service.BusinessLayer.ModelText", typeof(ModelText).Assembly);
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
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ähnelt.
        /// </summary>
        public static string _ErrorMessage_DatabaseMigrateConfiguration {
            get {
                return ResourceManager.GetString("_ErrorMessage_DatabaseMigrateConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Not found hardware {0}.db ähnelt.
        /// </summary>
        public static string BackupRestoreService_Backup_Error_HardwareKonfigurationDBNotFound {
            get {
                return ResourceManager.GetString("BackupRestoreService_Backup_Error_HardwareKonfigurationDBNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schnittstelle Berechtigung Failed to restore configuration Hardware DB ähnelt.
        /// </summary>
        public static string BackupRestoreService_Restore_Error_BerechtigungFailed {
            get {
                return ResourceManager.GetString("BackupRestoreService_Restore_Error_BerechtigungFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schnittstelle Migrate Failed to restore configuration Tuercontroller Konfiguration DB ähnelt.
        /// </summary>
        public static string BackupRestoreService_Restore_Error_MigrationFailed {
            get {
                return ResourceManager.GetString("BackupRestoreService_Restore_Error_MigrationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schnittstelle Berechtigung failed to restore Factory Default Konfiguration ähnelt.
        /// </summary>
        public static string BackupRestoreService_RestoreFactoryDefault_Error_Fehlgeschlagen {
            get {
                return ResourceManager.GetString("BackupRestoreService_RestoreFactoryDefault_Error_Fehlgeschlagen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Codierungskonstante der Geräte ist nicht eindeutig ähnelt. Doppelte Eintraege: {0}.
        /// </summary>
        public static string GALSALIX_Service_Error_CodierungUnique {
            get {
                return ResourceManager.GetString("GALSALIX_Service_Error_CodierungUnique", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Registrierte Hardware gefunden ähnelt.
        /// </summary>
        public static string GALSALIX_Service_Error_DeviceRegistered {
            get {
                return ResourceManager.GetString("GALSALIX_Service_Error_DeviceRegistered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Hardware ist nicht aktiv ähnelt.
        /// </summary>
        public static string GALSALIX_Service_Error_NotActive {
            get {
                return ResourceManager.GetString("GALSALIX_Service_Error_NotActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schnittstelle Failed to create Berechtigungsprofil ähnelt.
        /// </summary>
        public static string GALSALIXService_Error_CreateBerechtigungsprofil {
            get {
                return ResourceManager.GetString("GALSALIXService_Error_CreateBerechtigungsprofil", resourceCulture);
            }
        }
        
        public static string DataHubZKMessageBusinessService_SyncBerechtigungprofil_GetDataFromManagement_Error {
            get {
                return ResourceManager.GetString("DataHubZKMessageBusinessService_SyncBerechtigungprofil_GetDataFromManagement_Error", resourceCulture);
            }
        }
        
        public static string DataHubZKMessageBusinessService_SyncBerechtigungprofil_RegisterDeviceState_Error {
            get {
                return ResourceManager.GetString("DataHubZKMessageBusinessService_SyncBerechtigungprofil_RegisterDeviceState_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Referenz der Eingangsdefinition ist nicht zulässig ähnelt.
        /// </summary>
        public static string EingangModel_MetaData_RangeRENBETIX_RKeyEingangParameter {
            get {
                return ResourceManager.GetString("EingangModel_MetaData_RangeRENBETIX_RKeyEingangParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Zahlenwert für die Freigabezeit muss größer gleich 0 sein ähnelt.
        /// </summary>
        public static string EingangModel_MetaData_RangeRENBETIX_RKeyFreigabezeitInSec {
            get {
                return ResourceManager.GetString("EingangModel_MetaData_RangeRENBETIX_RKeyFreigabezeitInSec", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Name für den Eingang muss angegeben werden ähnelt.
        /// </summary>
        public static string EingangModel_MetaData_RequiredRENBETIX_RKeyName {
            get {
                return ResourceManager.GetString("EingangModel_MetaData_RequiredRENBETIX_RKeyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Referenz der Eingangsdefinition muss angegeben werden ähnelt.
        /// </summary>
        public static string EingangModel_MetaData_RequiredRENBETIX_RKeyRefIdEingangDefinition {
            get {
                return ResourceManager.GetString("EingangModel_MetaData_RequiredRENBETIX_RKeyRefIdEingangDefinition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Referenz des Berechtigunsprofils der Tuercontroller muss angegeben werden ähnelt.
        /// </summary>
        public static string EingangModel_MetaData_RequiredRENBETIX_RKeyRefIdProfilTuerController {
            get {
                return ResourceManager.GetString("EingangModel_MetaData_RequiredRENBETIX_RKeyRefIdProfilTuerController", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Eingang kann nur einmal pro Eingang angelegt werden ähnelt.
        /// </summary>
        public static string EingangModel_MetaData_UniqueRENBETIX_UKeyName {
            get {
                return ResourceManager.GetString("EingangModel_MetaData_UniqueRENBETIX_UKeyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Kombination Referenz Eingang und Referenz Eingangsdefinition muss eindeutig sein ähnelt.
        /// </summary>
        public static string EingangModel_MetaData_UniqueRENBETIX_UKeyRefIdGlobalEingang {
            get {
                return ResourceManager.GetString("EingangModel_MetaData_UniqueRENBETIX_UKeyRefIdGlobalEingang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Zahlenwert für die Dauer muss größer gleich 0 sein ähnelt.
        /// </summary>
        public static string EingangPortAktionModel_MetaData_RangeRENBETIX_RKeyDauer {
            get {
                return ResourceManager.GetString("EingangPortAktionModel_MetaData_RangeRENBETIX_RKeyDauer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Referenz der Eingangsportaktionsdefinition ist nicht zulässig ähnelt.
        /// </summary>
        public static string EingangPortAktionModel_MetaData_RangeRENBETIX_RKeyRefIdEingangPortAktionDefinition {
            get {
                return ResourceManager.GetString("EingangPortAktionModel_MetaData_RangeRENBETIX_RKeyRefIdEingangPortAktionDefinition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Referenz der Eingangsportaktionsdefinition muss angegeben werden ähnelt.
        /// </summary>
        public static string EingangPortAktionModel_MetaData_RequiredRENBETIX_RKeyRefIdEingangPortAktionDefinition {
            get {
                return ResourceManager.GetString("EingangPortAktionModel_MetaData_RequiredRENBETIX_RKeyRefIdEingangPortAktionDefinition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Referenz des Gerätes muss angegeben werden ähnelt.
        /// </summary>
        public static string EingangPortAktionModel_MetaData_RequiredRENBETIX_RKeyRefIdGeraet {
            get {
                return ResourceManager.GetString("EingangPortAktionModel_MetaData_RequiredRENBETIX_RKeyRefIdGeraet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Referenz der Parameterdefinition muss angegeben werden ähnelt.
        /// </summary>
        public static string EingangPortAktionModel_MetaData_RequiredRENBETIX_RKeyRefIdModulPortAktionDefinition {
            get {
                return ResourceManager.GetString("EingangPortAktionModel_MetaData_RequiredRENBETIX_RKeyRefIdModulPortAktionDefinition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es muss noch mindestens eine gültige Eingang-> Portaktion vorhanden sein ähnelt.
        /// </summary>
        public static string EingangPortAktionService_Delete_MinAnzahl_BusinessLayerException {
            get {
                return ResourceManager.GetString("EingangPortAktionService_Delete_MinAnzahl_BusinessLayerException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schnittstelle -  Failed to delete all ereignis logs ähnelt.
        /// </summary>
        public static string EreignisLogService_DeleteAll_Failed {
            get {
                return ResourceManager.GetString("EreignisLogService_DeleteAll_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Adresse {0} ist nicht zulässig ähnelt.
        /// </summary>
        public static string GeraeteModel_MetaData_FormatRENBETIX_FKeyAdresse {
            get {
                return ResourceManager.GetString("GeraeteModel_MetaData_FormatRENBETIX_FKeyAdresse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Adresse muss angegeben werden ähnelt.
        /// </summary>
        public static string GeraeteModel_MetaData_RequiredRENBETIX_RKeyAdresse {
            get {
                return ResourceManager.GetString("GeraeteModel_MetaData_RequiredRENBETIX_RKeyAdresse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Name für das Geraet muss angegeben werden ähnelt.
        /// </summary>
        public static string GeraeteModel_MetaData_RequiredRENBETIX_RKeyName {
            get {
                return ResourceManager.GetString("GeraeteModel_MetaData_RequiredRENBETIX_RKeyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Referenz der Geraete muss angegeben werden ähnelt.
        /// </summary>
        public static string GeraeteModel_MetaData_RequiredRENBETIX_RKeyRefIdGeraeteDefinition {
            get {
                return ResourceManager.GetString("GeraeteModel_MetaData_RequiredRENBETIX_RKeyRefIdGeraeteDefinition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Referenz des Berechtigunsprofils der Tuercontroller muss angegeben werden ähnelt.
        /// </summary>
        public static string GeraeteModel_MetaData_RequiredRENBETIX_RKeyRefIdProfilTuerController {
            get {
                return ResourceManager.GetString("GeraeteModel_MetaData_RequiredRENBETIX_RKeyRefIdProfilTuerController", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Adresse kann nur einmal pro Geraet angelegt werden ähnelt.
        /// </summary>
        public static string GeraeteModel_MetaData_UniqueRENBETIX_UKeyAdresse {
            get {
                return ResourceManager.GetString("GeraeteModel_MetaData_UniqueRENBETIX_UKeyAdresse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Name kann nur einmal pro Profiltürcontroller angelegt werden ähnelt.
        /// </summary>
        public static string GeraeteModel_MetaData_UniqueRENBETIX_UKeyName {
            get {
                return ResourceManager.GetString("GeraeteModel_MetaData_UniqueRENBETIX_UKeyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es muss noch mindestens ein gültiges Gerät vorhanden sein ähnelt.
        /// </summary>
        public static string GeraeteService_Delete_GetAllForGeraet_BusinessLayerException {
            get {
                return ResourceManager.GetString("GeraeteService_Delete_GetAllForGeraet_BusinessLayerException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schnittstelle - Failed to delete the valnemex crypt key entry ähnelt.
        /// </summary>
        public static string KeyUpdateService_DeleteValnemexCryptKey_Failed {
            get {
                return ResourceManager.GetString("KeyUpdateService_DeleteValnemexCryptKey_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Valnemex crypt key not set ähnelt.
        /// </summary>
        public static string KeyUpdateService_EditValnemexCryptKey_Empty {
            get {
                return ResourceManager.GetString("KeyUpdateService_EditValnemexCryptKey_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schnittstelle - Failed to change Valnemex crypt key entry ähnelt.
        /// </summary>
        public static string KeyUpdateService_EditValnemexCryptKey_Failed {
            get {
                return ResourceManager.GetString("KeyUpdateService_EditValnemexCryptKey_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Kennzeichnung als Standardvorlage muss angegeben werden ähnelt.
        /// </summary>
        public static string ProfilTuerControllerModel_MetaData_RequiredRENBETIX_RKeyIsStandard {
            get {
                return ResourceManager.GetString("ProfilTuerControllerModel_MetaData_RequiredRENBETIX_RKeyIsStandard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Bezeichnung kann nur einmal pro Mandant angelegt werden ähnelt.
        /// </summary>
        public static string ProfilTuerControllerModel_MetaData_UniqueRENBETIX_UKeyBezeichnung {
            get {
                return ResourceManager.GetString("ProfilTuerControllerModel_MetaData_UniqueRENBETIX_UKeyBezeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Standardprofil kann nicht gelöscht werden ähnelt.
        /// </summary>
        public static string ProfilTuerControllerService_Delete_IsStandard_BusinessLayerException {
            get {
                return ResourceManager.GetString("ProfilTuerControllerService_Delete_IsStandard_BusinessLayerException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schnittstelle -  Failed to return the local identity ähnelt.
        /// </summary>
        public static string SystemInfoService_GetIdentity_Failed {
            get {
                return ResourceManager.GetString("SystemInfoService_GetIdentity_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schnittstelle -  Failed to get the valnemex crypt key entry ähnelt.
        /// </summary>
        public static string SystemInfoService_GetValnemexCryptKey_Failed {
            get {
                return ResourceManager.GetString("SystemInfoService_GetValnemexCryptKey_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schnittstelle -  Failed to return the system entry ähnelt.
        /// </summary>
        public static string SystemInfoService_GetSystemEntry_Failed {
            get {
                return ResourceManager.GetString("SystemInfoService_GetSystemEntry_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schnittstelle -  Failed to get the software version, software build number and software build type ähnelt.
        /// </summary>
        public static string SystemInfoService_GetSystemInfoModel_Failed {
            get {
                return ResourceManager.GetString("SystemInfoService_GetSystemInfoModel_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schnittstelle -  Failed to return the tuercontroller constraint ähnelt.
        /// </summary>
        public static string SystemInfoService_GetTCTypConstraint_Failed {
            get {
                return ResourceManager.GetString("SystemInfoService_GetTCTypConstraint_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schnittstelle Nicht in der Tuercontroller Einstellungen gefunden ähnelt.
        /// </summary>
        public static string TCEinstellungService_NotFound {
            get {
                return ResourceManager.GetString("TCEinstellungService_NotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schnittstelle Der Hardwareadapter-Service läuft noch nicht ähnelt.
        /// </summary>
        public static string TuercontrollerFactoryDefaultService_Text_IsHardwareprofilStopped {
            get {
                return ResourceManager.GetString("TuercontrollerFactoryDefaultService_Text_IsHardwareprofilStopped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schnittstelle Der Hardwareadapter-Service wurde nocht nicht gestartet ähnelt.
        /// </summary>
        public static string TuercontrollerStartService_Scan_HardwareServiceNotRunning {
            get {
                return ResourceManager.GetString("TuercontrollerStartService_Scan_HardwareServiceNotRunning", resourceCulture);
            }
        }
    }
}
