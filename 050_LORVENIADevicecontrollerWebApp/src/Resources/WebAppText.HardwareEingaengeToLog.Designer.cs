namespace LORVENIA.Devicecontroller.WebApp.Resources {
    public partial class WebAppText {

        public static string HardwareEingaengeViewModel_FreigabezeitInSec_Display {
            get {
                return ResourceManager.GetString("HardwareEingaengeViewModel_FreigabezeitInSec_Display", resourceCulture);
            }
        }
        
        public static string HardwareEingaengeViewModel_GlobalID_Display {
            get {
                return ResourceManager.GetString("HardwareEingaengeViewModel_GlobalID_Display", resourceCulture);
            }
        }
        
        public static string HardwareEingaengeViewModel_Name_Display {
            get {
                return ResourceManager.GetString("HardwareEingaengeViewModel_Name_Display", resourceCulture);
            }
        }
        
        public static string HardwareEingaengeViewModel_RefIdEingangDefinition_Display {
            get {
                return ResourceManager.GetString("HardwareEingaengeViewModel_RefIdEingangDefinition_Display", resourceCulture);
            }
        }
        
        public static string HardwareEingaengeViewModel_RefIdGeraetIO_Display {
            get {
                return ResourceManager.GetString("HardwareEingaengeViewModel_RefIdGeraetIO_Display", resourceCulture);
            }
        }
        
        public static string HardwareEingaengeViewModel_RefIdGeraetLeser_Display {
            get {
                return ResourceManager.GetString("HardwareEingaengeViewModel_RefIdGeraetLeser_Display", resourceCulture);
            }
        }
        
        public static string HardwareEingaengeViewModel_RefIdProfilTuerController_Display {
            get {
                return ResourceManager.GetString("HardwareEingaengeViewModel_RefIdProfilTuerController_Display", resourceCulture);
            }
        }
        
        public static string HardwareEingaengeViewModel_RefNameEingangDefinition_Display {
            get {
                return ResourceManager.GetString("HardwareEingaengeViewModel_RefNameEingangDefinition_Display", resourceCulture);
            }
        }
        
        public static string HardwareEingaengeViewModel_Symbol_Display {
            get {
                return ResourceManager.GetString("HardwareEingaengeViewModel_Symbol_Display", resourceCulture);
            }
        }
        
        public static string HardwareEingange_Index_btn_Eingang_Details_einblenden {
            get {
                return ResourceManager.GetString("HardwareEingange_Index_btn_Eingang_Details_einblenden", resourceCulture);
            }
        }
        
        public static string HardwareEingange_PanelTitle_Parameter {
            get {
                return ResourceManager.GetString("HardwareEingange_PanelTitle_Parameter", resourceCulture);
            }
        }
        
        public static string HardwareEingangPortAktionen_Create_Title {
            get {
                return ResourceManager.GetString("HardwareEingangPortAktionen_Create_Title", resourceCulture);
            }
        }
        
        public static string HardwareEingangPortAktionen_Delete_Title {
            get {
                return ResourceManager.GetString("HardwareEingangPortAktionen_Delete_Title", resourceCulture);
            }
        }
        
        public static string HardwareEingangPortAktionen_Edit_Title {
            get {
                return ResourceManager.GetString("HardwareEingangPortAktionen_Edit_Title", resourceCulture);
            }
        }
        
        public static string HardwareEingangPortAktionen_Index_button_bearbeiten_title {
            get {
                return ResourceManager.GetString("HardwareEingangPortAktionen_Index_button_bearbeiten_title", resourceCulture);
            }
        }
        
        public static string HardwareEingangPortAktionen_Index_button_portaktionhinzufuegen {
            get {
                return ResourceManager.GetString("HardwareEingangPortAktionen_Index_button_portaktionhinzufuegen", resourceCulture);
            }
        }
        
        public static string HardwareEingangPortAktionen_Index_Title {
            get {
                return ResourceManager.GetString("HardwareEingangPortAktionen_Index_Title", resourceCulture);
            }
        }
        
        public static string HardwareEingangPortAktionen_IndexGrid_button_bearbeiten_title {
            get {
                return ResourceManager.GetString("HardwareEingangPortAktionen_IndexGrid_button_bearbeiten_title", resourceCulture);
            }
        }
        
        public static string HardwareEingangPortAktionen_IndexGrid_button_loeschen_title {
            get {
                return ResourceManager.GetString("HardwareEingangPortAktionen_IndexGrid_button_loeschen_title", resourceCulture);
            }
        }
        
        public static string HardwareEingangPortAktionen_IndexGrid_DauerEndlos {
            get {
                return ResourceManager.GetString("HardwareEingangPortAktionen_IndexGrid_DauerEndlos", resourceCulture);
            }
        }
        
        public static string HardwareEingangPortAktionen_IndexGrid_DauerSequenz_Suffix {
            get {
                return ResourceManager.GetString("HardwareEingangPortAktionen_IndexGrid_DauerSequenz_Suffix", resourceCulture);
            }
        }
        
        public static string HardwareEingangPortAktionen_IndexGrid_DauerVerzoegerung_Keine {
            get {
                return ResourceManager.GetString("HardwareEingangPortAktionen_IndexGrid_DauerVerzoegerung_Keine", resourceCulture);
            }
        }
        
        public static string HardwareEingangPortAktionen_IndexGrid_DauerVerzoegerung_Suffix {
            get {
                return ResourceManager.GetString("HardwareEingangPortAktionen_IndexGrid_DauerVerzoegerung_Suffix", resourceCulture);
            }
        }
        
        public static string HardwareEingangPortAktionen_IndexGrid_DauerZeitdauer_Suffix {
            get {
                return ResourceManager.GetString("HardwareEingangPortAktionen_IndexGrid_DauerZeitdauer_Suffix", resourceCulture);
            }
        }
        
        public static string HardwareEingangPortAktionen_PanelTitle_Portaktionen {
            get {
                return ResourceManager.GetString("HardwareEingangPortAktionen_PanelTitle_Portaktionen", resourceCulture);
            }
        }
        
        public static string HardwareGeraete_Button_HardwareScan_glyphicon {
            get {
                return ResourceManager.GetString("HardwareGeraete_Button_HardwareScan_glyphicon", resourceCulture);
            }
        }
        
        public static string HardwareGeraete_Button_HardwareScan_Title {
            get {
                return ResourceManager.GetString("HardwareGeraete_Button_HardwareScan_Title", resourceCulture);
            }
        }
        
        public static string HardwareGeraete_Create_PlaceholderAdresse {
            get {
                return ResourceManager.GetString("HardwareGeraete_Create_PlaceholderAdresse", resourceCulture);
            }
        }
        
        public static string HardwareGeraete_Create_PlaceholderName {
            get {
                return ResourceManager.GetString("HardwareGeraete_Create_PlaceholderName", resourceCulture);
            }
        }
        
        public static string HardwareGeraete_Create_Title {
            get {
                return ResourceManager.GetString("HardwareGeraete_Create_Title", resourceCulture);
            }
        }
        
        public static string HardwareGeraete_Delete_Title {
            get {
                return ResourceManager.GetString("HardwareGeraete_Delete_Title", resourceCulture);
            }
        }
        
        public static string HardwareGeraete_Edit_PlaceholderAdresse {
            get {
                return ResourceManager.GetString("HardwareGeraete_Edit_PlaceholderAdresse", resourceCulture);
            }
        }
        
        public static string HardwareGeraete_Edit_PlaceholderName {
            get {
                return ResourceManager.GetString("HardwareGeraete_Edit_PlaceholderName", resourceCulture);
            }
        }
        
        public static string HardwareGeraete_Edit_Title {
            get {
                return ResourceManager.GetString("HardwareGeraete_Edit_Title", resourceCulture);
            }
        }
        
        public static string HardwareGeraete_Index_Title {
            get {
                return ResourceManager.GetString("HardwareGeraete_Index_Title", resourceCulture);
            }
        }
        
        public static string HardwareGeraete_IndexGrid_button_bearbeiten_title {
            get {
                return ResourceManager.GetString("HardwareGeraete_IndexGrid_button_bearbeiten_title", resourceCulture);
            }
        }
        
        public static string HardwareGeraete_IndexGrid_button_loeschen_title {
            get {
                return ResourceManager.GetString("HardwareGeraete_IndexGrid_button_loeschen_title", resourceCulture);
            }
        }
        
        public static string HardwareGeraete_PanelTitle_Geraet {
            get {
                return ResourceManager.GetString("HardwareGeraete_PanelTitle_Geraet", resourceCulture);
            }
        }
        
        public static string HardwareGeraete_ScanResult_Title {
            get {
                return ResourceManager.GetString("HardwareGeraete_ScanResult_Title", resourceCulture);
            }
        }
        
        public static string HardwareGeraeteScanResultViewModel_Adresse_Display {
            get {
                return ResourceManager.GetString("HardwareGeraeteScanResultViewModel_Adresse_Display", resourceCulture);
            }
        }
        
        public static string HardwareGeraeteScanResultViewModel_RefNameHardwareDefinition_Display {
            get {
                return ResourceManager.GetString("HardwareGeraeteScanResultViewModel_RefNameHardwareDefinition_Display", resourceCulture);
            }
        }
        
        public static string HardwareGeraeteViewModel_Adresse_Display {
            get {
                return ResourceManager.GetString("HardwareGeraeteViewModel_Adresse_Display", resourceCulture);
            }
        }
        
        public static string HardwareGeraeteViewModel_Beschriftung_Display {
            get {
                return ResourceManager.GetString("HardwareGeraeteViewModel_Beschriftung_Display", resourceCulture);
            }
        }
        
        public static string HardwareGeraeteViewModel_Montageort_Display {
            get {
                return ResourceManager.GetString("HardwareGeraeteViewModel_Montageort_Display", resourceCulture);
            }
        }
        
        public static string HardwareGeraeteViewModel_Name_Display {
            get {
                return ResourceManager.GetString("HardwareGeraeteViewModel_Name_Display", resourceCulture);
            }
        }
        
        public static string HardwareGeraeteViewModel_RefIdGeraeteDefinition_Display {
            get {
                return ResourceManager.GetString("HardwareGeraeteViewModel_RefIdGeraeteDefinition_Display", resourceCulture);
            }
        }
        
        public static string HardwareGeraeteViewModel_RefIdProfilTuerController_Display {
            get {
                return ResourceManager.GetString("HardwareGeraeteViewModel_RefIdProfilTuerController_Display", resourceCulture);
            }
        }
        
        public static string HardwareGeraeteViewModel_RefNameGeraeteDefinition_Display {
            get {
                return ResourceManager.GetString("HardwareGeraeteViewModel_RefNameGeraeteDefinition_Display", resourceCulture);
            }
        }
        
        public static string HardwareProfile_Create_PlaceholderBezeichnung {
            get {
                return ResourceManager.GetString("HardwareProfile_Create_PlaceholderBezeichnung", resourceCulture);
            }
        }
        
        public static string HardwareProfile_Create_Title {
            get {
                return ResourceManager.GetString("HardwareProfile_Create_Title", resourceCulture);
            }
        }
        
        public static string HardwareProfile_Delete_label_AnzahlEingaenge {
            get {
                return ResourceManager.GetString("HardwareProfile_Delete_label_AnzahlEingaenge", resourceCulture);
            }
        }
        
        public static string HardwareProfile_Delete_label_AnzahlGeraete {
            get {
                return ResourceManager.GetString("HardwareProfile_Delete_label_AnzahlGeraete", resourceCulture);
            }
        }
        
        public static string HardwareProfile_Delete_Title {
            get {
                return ResourceManager.GetString("HardwareProfile_Delete_Title", resourceCulture);
            }
        }
        
        public static string HardwareProfile_Edit_PlaceholderBezeichnung {
            get {
                return ResourceManager.GetString("HardwareProfile_Edit_PlaceholderBezeichnung", resourceCulture);
            }
        }
        
        public static string HardwareProfile_Edit_Title {
            get {
                return ResourceManager.GetString("HardwareProfile_Edit_Title", resourceCulture);
            }
        }
        
        public static string HardwareProfile_Index_button_bearbeiten_title {
            get {
                return ResourceManager.GetString("HardwareProfile_Index_button_bearbeiten_title", resourceCulture);
            }
        }
        
        public static string HardwareProfile_Index_button_loeschen_title {
            get {
                return ResourceManager.GetString("HardwareProfile_Index_button_loeschen_title", resourceCulture);
            }
        }
        
        public static string HardwareProfile_Index_Button_StartMontageModus_Desc {
            get {
                return ResourceManager.GetString("HardwareProfile_Index_Button_StartMontageModus_Desc", resourceCulture);
            }
        }
        
        public static string HardwareProfile_Index_Button_StartMontageModus_Title {
            get {
                return ResourceManager.GetString("HardwareProfile_Index_Button_StartMontageModus_Title", resourceCulture);
            }
        }
        
        public static string HardwareProfile_Index_Button_StopMontageModus_Desc {
            get {
                return ResourceManager.GetString("HardwareProfile_Index_Button_StopMontageModus_Desc", resourceCulture);
            }
        }
        
        public static string HardwareProfile_Index_Hardwareprofil_PanelTitle {
            get {
                return ResourceManager.GetString("HardwareProfile_Index_Hardwareprofil_PanelTitle", resourceCulture);
            }
        }
        
        public static string HardwareProfile_Index_IsRestartRequired_Title {
            get {
                return ResourceManager.GetString("HardwareProfile_Index_IsRestartRequired_Title", resourceCulture);
            }
        }
        
        public static string HardwareProfile_Index_MontageModusAktivBis_AktivBis {
            get {
                return ResourceManager.GetString("HardwareProfile_Index_MontageModusAktivBis_AktivBis", resourceCulture);
            }
        }
        
        public static string HardwareProfile_Index_MontageModusAktivBis_Title {
            get {
                return ResourceManager.GetString("HardwareProfile_Index_MontageModusAktivBis_Title", resourceCulture);
            }
        }
        
        public static string HardwareProfile_Index_Title {
            get {
                return ResourceManager.GetString("HardwareProfile_Index_Title", resourceCulture);
            }
        }
        
        public static string HardwareProfile_PanelTitle_Hardwareprofil {
            get {
                return ResourceManager.GetString("HardwareProfile_PanelTitle_Hardwareprofil", resourceCulture);
            }
        }
        
        public static string HardwareProfileUebersichtViewModel_LaeuftSeitTuerControllerProfile_Display {
            get {
                return ResourceManager.GetString("HardwareProfileUebersichtViewModel_LaeuftSeitTuerControllerProfile_Display", resourceCulture);
            }
        }
        
        public static string HardwareProfileUebersichtViewModel_MontageModusAktivBis_Display {
            get {
                return ResourceManager.GetString("HardwareProfileUebersichtViewModel_MontageModusAktivBis_Display", resourceCulture);
            }
        }
        
        public static string HardwareProfileUebersichtViewModel_MontageModusAktivBis_Title {
            get {
                return ResourceManager.GetString("HardwareProfileUebersichtViewModel_MontageModusAktivBis_Title", resourceCulture);
            }
        }
        
        public static string HardwareProfileUebersichtViewModel_RunningTuerControllerProfileName_Display {
            get {
                return ResourceManager.GetString("HardwareProfileUebersichtViewModel_RunningTuerControllerProfileName_Display", resourceCulture);
            }
        }
        
        public static string HardwareProfileUebersichtViewModel_RunningTuerControllerProfileName_NotActive_Display {
            get {
                return ResourceManager.GetString("HardwareProfileUebersichtViewModel_RunningTuerControllerProfileName_NotActive_Display", resourceCulture);
            }
        }
        
        public static string HardwareProfileUebersichtViewModel_StandardTuerControllerProfileName_Display {
            get {
                return ResourceManager.GetString("HardwareProfileUebersichtViewModel_StandardTuerControllerProfileName_Display", resourceCulture);
            }
        }
        
        public static string HardwareProfileUebersichtViewModel_TuerControllerServiceLaeuftSeit_NotActive {
            get {
                return ResourceManager.GetString("HardwareProfileUebersichtViewModel_TuerControllerServiceLaeuftSeit_NotActive", resourceCulture);
            }
        }
        
        public static string HardwareProfileViewModel_Bezeichnung_Display {
            get {
                return ResourceManager.GetString("HardwareProfileViewModel_Bezeichnung_Display", resourceCulture);
            }
        }
        
        public static string HardwareProfileViewModel_Bezeichnung_Required {
            get {
                return ResourceManager.GetString("HardwareProfileViewModel_Bezeichnung_Required", resourceCulture);
            }
        }
        
        public static string HardwareProfileViewModel_IsStandard_Display {
            get {
                return ResourceManager.GetString("HardwareProfileViewModel_IsStandard_Display", resourceCulture);
            }
        }
        
        public static string HardwareZT_Index_DienstLabelAktiv_Zeiterfassung {
            get {
                return ResourceManager.GetString("HardwareZT_Index_DienstLabelAktiv_Zeiterfassung", resourceCulture);
            }
        }
        
        public static string HardwareZT_Index_DienstLabelInaktiv_Zeiterfassung {
            get {
                return ResourceManager.GetString("HardwareZT_Index_DienstLabelInaktiv_Zeiterfassung", resourceCulture);
            }
        }
        
        public static string HardwareZT_Index_PanelTitle_Zeiterfassung {
            get {
                return ResourceManager.GetString("HardwareZT_Index_PanelTitle_Zeiterfassung", resourceCulture);
            }
        }
        
        public static string HardwareZT_Index_Title {
            get {
                return ResourceManager.GetString("HardwareZT_Index_Title", resourceCulture);
            }
        }
        
        public static string Home_Index_Title {
            get {
                return ResourceManager.GetString("Home_Index_Title", resourceCulture);
            }
        }
        
        public static string HomeDevicecontrollerViewModel_AnzahlEreignisse_Display {
            get {
                return ResourceManager.GetString("HomeDevicecontrollerViewModel_AnzahlEreignisse_Display", resourceCulture);
            }
        }
        
        public static string HomeDevicecontrollerViewModel_AnzahlPersonen_Display {
            get {
                return ResourceManager.GetString("HomeDevicecontrollerViewModel_AnzahlPersonen_Display", resourceCulture);
            }
        }
        
        public static string HomeDevicecontrollerViewModel_CurrentSystemTime_Display {
            get {
                return ResourceManager.GetString("HomeDevicecontrollerViewModel_CurrentSystemTime_Display", resourceCulture);
            }
        }
        
        public static string HomeDevicecontrollerViewModel_DevicecontrollerSeriennummer_Display {
            get {
                return ResourceManager.GetString("HomeDevicecontrollerViewModel_DevicecontrollerSeriennummer_Display", resourceCulture);
            }
        }
        
        public static string HomeDevicecontrollerViewModel_DevicecontrollerType_Display {
            get {
                return ResourceManager.GetString("HomeDevicecontrollerViewModel_DevicecontrollerType_Display", resourceCulture);
            }
        }
        
        public static string HomeDevicecontrollerViewModel_Kommentar_PanelTitle {
            get {
                return ResourceManager.GetString("HomeDevicecontrollerViewModel_Kommentar_PanelTitle", resourceCulture);
            }
        }
        
        public static string HomeDevicecontrollerViewModel_LastProfileChanged_Display {
            get {
                return ResourceManager.GetString("HomeDevicecontrollerViewModel_LastProfileChanged_Display", resourceCulture);
            }
        }
        
        public static string HomeDevicecontrollerViewModel_NetzwerkMonitor_PanelTitle {
            get {
                return ResourceManager.GetString("HomeDevicecontrollerViewModel_NetzwerkMonitor_PanelTitle", resourceCulture);
            }
        }
        
        public static string HomeDevicecontrollerViewModel_SystemBootTime_Display {
            get {
                return ResourceManager.GetString("HomeDevicecontrollerViewModel_SystemBootTime_Display", resourceCulture);
            }
        }
        
        public static string HomeDevicecontrollerViewModel_SystemInfo_PanelTitle {
            get {
                return ResourceManager.GetString("HomeDevicecontrollerViewModel_SystemInfo_PanelTitle", resourceCulture);
            }
        }
        
        public static string HomeTuercontroller_Index_BerechtigungsProfilNotLoaded_Message {
            get {
                return ResourceManager.GetString("HomeTuercontroller_Index_BerechtigungsProfilNotLoaded_Message", resourceCulture);
            }
        }
        
        public static string HomeTuercontroller_Index_BerechtigungsProfilNotLoaded_MessageLabel {
            get {
                return ResourceManager.GetString("HomeTuercontroller_Index_BerechtigungsProfilNotLoaded_MessageLabel", resourceCulture);
            }
        }
        
        public static string HomeTuercontroller_Index_Title {
            get {
                return ResourceManager.GetString("HomeTuercontroller_Index_Title", resourceCulture);
            }
        }
        
        public static string HomeTuercontrollerViewModel_AnzahlEingaenge_Display {
            get {
                return ResourceManager.GetString("HomeTuercontrollerViewModel_AnzahlEingaenge_Display", resourceCulture);
            }
        }
        
        public static string HomeTuercontrollerViewModel_AnzahlEingaengeInfoAppendix {
            get {
                return ResourceManager.GetString("HomeTuercontrollerViewModel_AnzahlEingaengeInfoAppendix", resourceCulture);
            }
        }
        
        public static string HomeTuercontrollerViewModel_Geraete_PanelTitle {
            get {
                return ResourceManager.GetString("HomeTuercontrollerViewModel_Geraete_PanelTitle", resourceCulture);
            }
        }
        
        public static string HomeTuercontrollerViewModel_GeraeteAdresse_Display {
            get {
                return ResourceManager.GetString("HomeTuercontrollerViewModel_GeraeteAdresse_Display", resourceCulture);
            }
        }
        
        public static string HomeTuercontrollerViewModel_GeraeteName_Display {
            get {
                return ResourceManager.GetString("HomeTuercontrollerViewModel_GeraeteName_Display", resourceCulture);
            }
        }
        
        public static string HomeTuercontrollerViewModel_GeraeteStatus_Display {
            get {
                return ResourceManager.GetString("HomeTuercontrollerViewModel_GeraeteStatus_Display", resourceCulture);
            }
        }
        
        public static string HomeTuercontrollerViewModel_IO_Display {
            get {
                return ResourceManager.GetString("HomeTuercontrollerViewModel_IO_Display", resourceCulture);
            }
        }
        
        public static string HomeTuercontrollerViewModel_Leser_Display {
            get {
                return ResourceManager.GetString("HomeTuercontrollerViewModel_Leser_Display", resourceCulture);
            }
        }
        
        public static string HomeZeiterfassungscontroller_Index_Title {
            get {
                return ResourceManager.GetString("HomeZeiterfassungscontroller_Index_Title", resourceCulture);
            }
        }
        
        public static string Hostname_Edit_button_reset {
            get {
                return ResourceManager.GetString("Hostname_Edit_button_reset", resourceCulture);
            }
        }
        
        public static string Hostname_Edit_button_reset_Title {
            get {
                return ResourceManager.GetString("Hostname_Edit_button_reset_Title", resourceCulture);
            }
        }
        
        public static string Hostname_Edit_Hostname_Desc {
            get {
                return ResourceManager.GetString("Hostname_Edit_Hostname_Desc", resourceCulture);
            }
        }
        
        public static string Hostname_Edit_PanelTitle {
            get {
                return ResourceManager.GetString("Hostname_Edit_PanelTitle", resourceCulture);
            }
        }
        
        public static string Hostname_Edit_ViewTitle {
            get {
                return ResourceManager.GetString("Hostname_Edit_ViewTitle", resourceCulture);
            }
        }
        
        public static string HostnameViewModel_Hostname_Display {
            get {
                return ResourceManager.GetString("HostnameViewModel_Hostname_Display", resourceCulture);
            }
        }
        
        public static string IconLibUpdate_Index_FileChoose_Desc {
            get {
                return ResourceManager.GetString("IconLibUpdate_Index_FileChoose_Desc", resourceCulture);
            }
        }
        
        public static string IconLibUpdate_Index_LabelTitle_File {
            get {
                return ResourceManager.GetString("IconLibUpdate_Index_LabelTitle_File", resourceCulture);
            }
        }
        
        public static string IconLibUpdate_Index_PanelTitle_Ready {
            get {
                return ResourceManager.GetString("IconLibUpdate_Index_PanelTitle_Ready", resourceCulture);
            }
        }
        
        public static string IconLibUpdate_Index_PanelTitle_Upload {
            get {
                return ResourceManager.GetString("IconLibUpdate_Index_PanelTitle_Upload", resourceCulture);
            }
        }
        
        public static string IconLibUpdate_Index_ViewTitle {
            get {
                return ResourceManager.GetString("IconLibUpdate_Index_ViewTitle", resourceCulture);
            }
        }
        
        public static string IconLibUpdate_IsRunningMessage_Display {
            get {
                return ResourceManager.GetString("IconLibUpdate_IsRunningMessage_Display", resourceCulture);
            }
        }
        
        public static string IconLibUpdate_SuccessMessage_Display {
            get {
                return ResourceManager.GetString("IconLibUpdate_SuccessMessage_Display", resourceCulture);
            }
        }
        
        public static string KeyUpdate_btn_deaktivieren_title {
            get {
                return ResourceManager.GetString("KeyUpdate_btn_deaktivieren_title", resourceCulture);
            }
        }
        
        public static string KeyUpdate_Index_PanelTitle_RSA {
            get {
                return ResourceManager.GetString("KeyUpdate_Index_PanelTitle_RSA", resourceCulture);
            }
        }
        
        public static string KeyUpdate_Index_ViewTitle {
            get {
                return ResourceManager.GetString("KeyUpdate_Index_ViewTitle", resourceCulture);
            }
        }
        
        public static string KeyUpdateController_ErrorMsg_BitteDateiWaehlen {
            get {
                return ResourceManager.GetString("KeyUpdateController_ErrorMsg_BitteDateiWaehlen", resourceCulture);
            }
        }
        
        public static string KeyUpdateViewModel_Datei_Display {
            get {
                return ResourceManager.GetString("KeyUpdateViewModel_Datei_Display", resourceCulture);
            }
        }
        
        public static string KeyUpdateViewModel_StatusRsa_Aktiv_Display {
            get {
                return ResourceManager.GetString("KeyUpdateViewModel_StatusRsa_Aktiv_Display", resourceCulture);
            }
        }
        
        public static string KeyUpdateViewModel_StatusRsa_Display {
            get {
                return ResourceManager.GetString("KeyUpdateViewModel_StatusRsa_Display", resourceCulture);
            }
        }
        
        public static string KeyUpdateViewModel_StatusRsa_Inaktiv_Display {
            get {
                return ResourceManager.GetString("KeyUpdateViewModel_StatusRsa_Inaktiv_Display", resourceCulture);
            }
        }
        
        public static string KeyUpdateViewModel_StatusRsaZT_Display {
            get {
                return ResourceManager.GetString("KeyUpdateViewModel_StatusRsaZT_Display", resourceCulture);
            }
        }
        
        public static string Dordalix_EditEinstellungen_ValidityDurationDays_PlaceholderName {
            get {
                return ResourceManager.GetString("Dordalix_EditEinstellungen_ValidityDurationDays_PlaceholderName", resourceCulture);
            }
        }
        
        public static string Dordalix_EditEinstellungen_ValidityDurationHours_PlaceholderName {
            get {
                return ResourceManager.GetString("Dordalix_EditEinstellungen_ValidityDurationHours_PlaceholderName", resourceCulture);
            }
        }
        
        public static string Dordalix_EditEinstellungen_ValidityDurationTime_PlaceholderName {
            get {
                return ResourceManager.GetString("Dordalix_EditEinstellungen_ValidityDurationTime_PlaceholderName", resourceCulture);
            }
        }
        
        public static string Dordalix_Index_BerechtigungsdauerInfoText {
            get {
                return ResourceManager.GetString("Dordalix_Index_BerechtigungsdauerInfoText", resourceCulture);
            }
        }
        
        public static string Dordalix_Index_button_saveAesKey_title {
            get {
                return ResourceManager.GetString("Dordalix_Index_button_saveAesKey_title", resourceCulture);
            }
        }
        
        public static string Dordalix_Index_PanelTitle_AesKey {
            get {
                return ResourceManager.GetString("Dordalix_Index_PanelTitle_AesKey", resourceCulture);
            }
        }
        
        public static string Dordalix_Index_PanelTitle_Einstellungen {
            get {
                return ResourceManager.GetString("Dordalix_Index_PanelTitle_Einstellungen", resourceCulture);
            }
        }
        
        public static string Dordalix_Index_PanelTitle_WriteEinstellungen {
            get {
                return ResourceManager.GetString("Dordalix_Index_PanelTitle_WriteEinstellungen", resourceCulture);
            }
        }
        
        public static string Dordalix_Index_ViewTitle {
            get {
                return ResourceManager.GetString("Dordalix_Index_ViewTitle", resourceCulture);
            }
        }
        
        public static string Dordalix_Index_ViewTitle_ZTProgrammierstation {
            get {
                return ResourceManager.GetString("Dordalix_Index_ViewTitle_ZTProgrammierstation", resourceCulture);
            }
        }
        
        public static string DordalixViewModel_AesKey_Display {
            get {
                return ResourceManager.GetString("DordalixViewModel_AesKey_Display", resourceCulture);
            }
        }
        
        public static string DordalixViewModel_CardWriteType_Display {
            get {
                return ResourceManager.GetString("DordalixViewModel_CardWriteType_Display", resourceCulture);
            }
        }
        
        public static string DORDALIXViewModel_EditEinstellungen_InvalidValue {
            get {
                return ResourceManager.GetString("DORDALIXViewModel_EditEinstellungen_InvalidValue", resourceCulture);
            }
        }
        
        public static string DordalixViewModel_EnumDordalixCardValidityType_AlwaysValid_Displaytext {
            get {
                return ResourceManager.GetString("DordalixViewModel_EnumDordalixCardValidityType_AlwaysValid_Displaytext", resourceCulture);
            }
        }
        
        public static string DordalixViewModel_EnumDordalixCardValidityType_Berechtigungsprofil_Displaytext {
            get {
                return ResourceManager.GetString("DordalixViewModel_EnumDordalixCardValidityType_Berechtigungsprofil_Displaytext", resourceCulture);
            }
        }
        
        public static string DordalixViewModel_EnumDordalixCardValidityType_DaysWithTime_Displaytext {
            get {
                return ResourceManager.GetString("DordalixViewModel_EnumDordalixCardValidityType_DaysWithTime_Displaytext", resourceCulture);
            }
        }
        
        public static string DordalixViewModel_EnumDordalixCardValidityType_HoursFromNow_Displaytext {
            get {
                return ResourceManager.GetString("DordalixViewModel_EnumDordalixCardValidityType_HoursFromNow_Displaytext", resourceCulture);
            }
        }
        
        public static string DordalixViewModel_EnumDordalixCardValidityType_PersonValidity_Displaytext {
            get {
                return ResourceManager.GetString("DordalixViewModel_EnumDordalixCardValidityType_PersonValidity_Displaytext", resourceCulture);
            }
        }
        
        public static string DordalixViewModel_EnumDordalixCardValidityType_TodayWithTime_Displaytext {
            get {
                return ResourceManager.GetString("DordalixViewModel_EnumDordalixCardValidityType_TodayWithTime_Displaytext", resourceCulture);
            }
        }
        
        public static string DordalixViewModel_State_Display {
            get {
                return ResourceManager.GetString("DordalixViewModel_State_Display", resourceCulture);
            }
        }
        
        public static string DordalixViewModel_ValidityDurationDays_Display {
            get {
                return ResourceManager.GetString("DordalixViewModel_ValidityDurationDays_Display", resourceCulture);
            }
        }
        
        public static string DordalixViewModel_ValidityDurationHours_Display {
            get {
                return ResourceManager.GetString("DordalixViewModel_ValidityDurationHours_Display", resourceCulture);
            }
        }
        
        public static string DordalixViewModel_ValidityDurationTime_Display {
            get {
                return ResourceManager.GetString("DordalixViewModel_ValidityDurationTime_Display", resourceCulture);
            }
        }
        
        public static string DordalixViewModel_ValidityType_Display {
            get {
                return ResourceManager.GetString("DordalixViewModel_ValidityType_Display", resourceCulture);
            }
        }
        
        public static string DordalixViewModel_WriteRetryCount_Display {
            get {
                return ResourceManager.GetString("DordalixViewModel_WriteRetryCount_Display", resourceCulture);
            }
        }
        
        public static string LastKeySource {
            get {
                return ResourceManager.GetString("LastKeySource", resourceCulture);
            }
        }
        
        public static string Log_Index_btn_LoadLogfile_Display {
            get {
                return ResourceManager.GetString("Log_Index_btn_LoadLogfile_Display", resourceCulture);
            }
        }
        
        public static string Log_Index_ClearAllLogContainers {
            get {
                return ResourceManager.GetString("Log_Index_ClearAllLogContainers", resourceCulture);
            }
        }
    }
}
