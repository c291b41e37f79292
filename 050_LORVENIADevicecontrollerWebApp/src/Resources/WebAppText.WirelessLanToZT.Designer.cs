#pragma warning disable 1591

namespace LORVENIA.Devicecontroller.WebApp.Resources {
    public partial class WebAppText {
        public static string WirelessLanAdapterConnectionViewModel_Ssid_Display {
            get {
                return ResourceManager.GetString("WirelessLanAdapterConnectionViewModel_Ssid_Display", resourceCulture);
            }
        }
        public static string WirelessLanAdapterConnectionViewModel_WifiGeneration_Display {
            get {
                return ResourceManager.GetString("WirelessLanAdapterConnectionViewModel_WifiGeneration_Display", resourceCulture);
            }
        }
        public static string WpaSupplicantViewModel_AuthenticationMode_Display {
            get {
                return ResourceManager.GetString("WpaSupplicantViewModel_AuthenticationMode_Display", resourceCulture);
            }
        }
        public static string WpaSupplicantViewModel_PreSharedKey_Display {
            get {
                return ResourceManager.GetString("WpaSupplicantViewModel_PreSharedKey_Display", resourceCulture);
            }
        }
        public static string WpaSupplicantViewModel_PreSharedKeyRepeated_Display {
            get {
                return ResourceManager.GetString("WpaSupplicantViewModel_PreSharedKeyRepeated_Display", resourceCulture);
            }
        }
        public static string WpaSupplicantViewModel_Ssid_Display {
            get {
                return ResourceManager.GetString("WpaSupplicantViewModel_Ssid_Display", resourceCulture);
            }
        }
        public static string WpaSupplicantViewModel_WirelessLanAuthenticationmodeEnum_Wpa2_Displaytext {
            get {
                return ResourceManager.GetString("WpaSupplicantViewModel_WirelessLanAuthenticationmodeEnum_Wpa2_Displaytext", resourceCulture);
            }
        }
        public static string WpaSupplicantViewModel_WirelessLanAuthenticationmodeEnum_Wpa3Personal_Displaytext {
            get {
                return ResourceManager.GetString("WpaSupplicantViewModel_WirelessLanAuthenticationmodeEnum_Wpa3Personal_Displaytext", resourceCulture);
            }
        }
        public static string Zeiterfassung_Index_Einstellung_button_bearbeiten_title {
            get {
                return ResourceManager.GetString("Zeiterfassung_Index_Einstellung_button_bearbeiten_title", resourceCulture);
            }
        }
        public static string Zeiterfassung_Index_HardwareParameter_PanelTitle {
            get {
                return ResourceManager.GetString("Zeiterfassung_Index_HardwareParameter_PanelTitle", resourceCulture);
            }
        }
        public static string Zeiterfassung_Index_Title {
            get {
                return ResourceManager.GetString("Zeiterfassung_Index_Title", resourceCulture);
            }
        }
        public static string Zeiterfassung_Index_ZTEinstellungen_PanelTitle {
            get {
                return ResourceManager.GetString("Zeiterfassung_Index_ZTEinstellungen_PanelTitle", resourceCulture);
            }
        }
        public static string Zeiterfassungsprofil_Index_Button_Download_Title {
            get {
                return ResourceManager.GetString("Zeiterfassungsprofil_Index_Button_Download_Title", resourceCulture);
            }
        }
        public static string Zeiterfassungsprofil_Index_Button_DownloadZEProfil_Title {
            get {
                return ResourceManager.GetString("Zeiterfassungsprofil_Index_Button_DownloadZEProfil_Title", resourceCulture);
            }
        }
        public static string Zeiterfassungsprofil_Index_Button_Upload_Title {
            get {
                return ResourceManager.GetString("Zeiterfassungsprofil_Index_Button_Upload_Title", resourceCulture);
            }
        }
        public static string Zeiterfassungsprofil_Index_Download_NoData_Message {
            get {
                return ResourceManager.GetString("Zeiterfassungsprofil_Index_Download_NoData_Message", resourceCulture);
            }
        }
        public static string Zeiterfassungsprofil_Index_Download_Success_Message {
            get {
                return ResourceManager.GetString("Zeiterfassungsprofil_Index_Download_Success_Message", resourceCulture);
            }
        }
        public static string Zeiterfassungsprofil_Index_Load_Error_Message {
            get {
                return ResourceManager.GetString("Zeiterfassungsprofil_Index_Load_Error_Message", resourceCulture);
            }
        }
        public static string Zeiterfassungsprofil_Index_ModalInfoText {
            get {
                return ResourceManager.GetString("Zeiterfassungsprofil_Index_ModalInfoText", resourceCulture);
            }
        }
        public static string Zeiterfassungsprofil_Index_PanelTitle_Aktualisieren {
            get {
                return ResourceManager.GetString("Zeiterfassungsprofil_Index_PanelTitle_Aktualisieren", resourceCulture);
            }
        }
        public static string Zeiterfassungsprofil_Index_PanelTitle_Info {
            get {
                return ResourceManager.GetString("Zeiterfassungsprofil_Index_PanelTitle_Info", resourceCulture);
            }
        }
        public static string Zeiterfassungsprofil_Index_PanelTitle_Upload {
            get {
                return ResourceManager.GetString("Zeiterfassungsprofil_Index_PanelTitle_Upload", resourceCulture);
            }
        }
        public static string Zeiterfassungsprofil_Index_ProfilNotLoaded_Message {
            get {
                return ResourceManager.GetString("Zeiterfassungsprofil_Index_ProfilNotLoaded_Message", resourceCulture);
            }
        }
        public static string Zeiterfassungsprofil_Index_Upload_Success_Message {
            get {
                return ResourceManager.GetString("Zeiterfassungsprofil_Index_Upload_Success_Message", resourceCulture);
            }
        }
        public static string Zeiterfassungsprofil_Index_ViewTitle {
            get {
                return ResourceManager.GetString("Zeiterfassungsprofil_Index_ViewTitle", resourceCulture);
            }
        }
        public static string ZeiterfassungsprofilViewModel_Datei_Display {
            get {
                return ResourceManager.GetString("ZeiterfassungsprofilViewModel_Datei_Display", resourceCulture);
            }
        }
        public static string ZeiterfassungsprofilViewModel_IsSignedUploadFile_Display {
            get {
                return ResourceManager.GetString("ZeiterfassungsprofilViewModel_IsSignedUploadFile_Display", resourceCulture);
            }
        }
        public static string ZeiterfassungsprofilViewModel_LastChange_Display {
            get {
                return ResourceManager.GetString("ZeiterfassungsprofilViewModel_LastChange_Display", resourceCulture);
            }
        }
        public static string ZeiterfassungsprofilViewModel_LastCheck_Display {
            get {
                return ResourceManager.GetString("ZeiterfassungsprofilViewModel_LastCheck_Display", resourceCulture);
            }
        }
        public static string ZeiterfassungsprofilViewModel_ManagementSystemHostname_NotRegistered_Display {
            get {
                return ResourceManager.GetString("ZeiterfassungsprofilViewModel_ManagementSystemHostname_NotRegistered_Display", resourceCulture);
            }
        }
        public static string ZeiterfassungsprofilViewModel_MitarbeiterCount_Display {
            get {
                return ResourceManager.GetString("ZeiterfassungsprofilViewModel_MitarbeiterCount_Display", resourceCulture);
            }
        }
        public static string ZeiterfassungsprofilViewModelManagementSystemHostname_Display {
            get {
                return ResourceManager.GetString("ZeiterfassungsprofilViewModelManagementSystemHostname_Display", resourceCulture);
            }
        }
        public static string ZeiterfassungUebersichtViewModel_CompanyLogoSource_Display {
            get {
                return ResourceManager.GetString("ZeiterfassungUebersichtViewModel_CompanyLogoSource_Display", resourceCulture);
            }
        }
        public static string ZeiterfassungUebersichtViewModel_IconLib_Default_Display {
            get {
                return ResourceManager.GetString("ZeiterfassungUebersichtViewModel_IconLib_Default_Display", resourceCulture);
            }
        }
        public static string ZTEinstellung_Edit_Title {
            get {
                return ResourceManager.GetString("ZTEinstellung_Edit_Title", resourceCulture);
            }
        }
        public static string ZTEinstellung_Index_ViewTitle {
            get {
                return ResourceManager.GetString("ZTEinstellung_Index_ViewTitle", resourceCulture);
            }
        }
        public static string ZTEinstellungViewModel_DefaultIsEnabled_Display {
            get {
                return ResourceManager.GetString("ZTEinstellungViewModel_DefaultIsEnabled_Display", resourceCulture);
            }
        }
        public static string ZTEinstellungViewModel_DefaultWert_Display {
            get {
                return ResourceManager.GetString("ZTEinstellungViewModel_DefaultWert_Display", resourceCulture);
            }
        }
        public static string ZTEinstellungViewModel_DisplayName_Display {
            get {
                return ResourceManager.GetString("ZTEinstellungViewModel_DisplayName_Display", resourceCulture);
            }
        }
        public static string ZTEinstellungViewModel_IsEnabled_Display {
            get {
                return ResourceManager.GetString("ZTEinstellungViewModel_IsEnabled_Display", resourceCulture);
            }
        }
        public static string ZTEinstellungViewModel_Name_Display {
            get {
                return ResourceManager.GetString("ZTEinstellungViewModel_Name_Display", resourceCulture);
            }
        }
        public static string ZTEinstellungViewModel_Wert_Display {
            get {
                return ResourceManager.GetString("ZTEinstellungViewModel_Wert_Display", resourceCulture);
            }
        }
        public static string ZTHardwareParameter_Edit_PanelDisplayTitel {
            get {
                return ResourceManager.GetString("ZTHardwareParameter_Edit_PanelDisplayTitel", resourceCulture);
            }
        }
        public static string ZTHardwareParameter_Edit_PanelKeyboardTitel {
            get {
                return ResourceManager.GetString("ZTHardwareParameter_Edit_PanelKeyboardTitel", resourceCulture);
            }
        }
        public static string ZTHardwareParameter_Edit_PanelSonstigesTitel {
            get {
                return ResourceManager.GetString("ZTHardwareParameter_Edit_PanelSonstigesTitel", resourceCulture);
            }
        }
        public static string ZTHardwareParameter_Edit_Title {
            get {
                return ResourceManager.GetString("ZTHardwareParameter_Edit_Title", resourceCulture);
            }
        }
        public static string ZTHardwareParameterViewModel_DisplayBrightnessCommon_Display {
            get {
                return ResourceManager.GetString("ZTHardwareParameterViewModel_DisplayBrightnessCommon_Display", resourceCulture);
            }
        }
        public static string ZTHardwareParameterViewModel_DisplayBrightnessCommon_RangeError {
            get {
                return ResourceManager.GetString("ZTHardwareParameterViewModel_DisplayBrightnessCommon_RangeError", resourceCulture);
            }
        }
        public static string ZTHardwareParameterViewModel_DisplayBrightnessHome_Display {
            get {
                return ResourceManager.GetString("ZTHardwareParameterViewModel_DisplayBrightnessHome_Display", resourceCulture);
            }
        }
        public static string ZTHardwareParameterViewModel_DisplayBrightnessHome_RangeError {
            get {
                return ResourceManager.GetString("ZTHardwareParameterViewModel_DisplayBrightnessHome_RangeError", resourceCulture);
            }
        }
        public static string ZTHardwareParameterViewModel_DisplayBrightnessOffset_Display {
            get {
                return ResourceManager.GetString("ZTHardwareParameterViewModel_DisplayBrightnessOffset_Display", resourceCulture);
            }
        }
        public static string ZTHardwareParameterViewModel_DisplayBrightnessOffset_RangeError {
            get {
                return ResourceManager.GetString("ZTHardwareParameterViewModel_DisplayBrightnessOffset_RangeError", resourceCulture);
            }
        }
        public static string ZTHardwareParameterViewModel_EnumDisplayBrightness_High_Displaytext {
            get {
                return ResourceManager.GetString("ZTHardwareParameterViewModel_EnumDisplayBrightness_High_Displaytext", resourceCulture);
            }
        }
        public static string ZTHardwareParameterViewModel_EnumDisplayBrightness_Low_Displaytext {
            get {
                return ResourceManager.GetString("ZTHardwareParameterViewModel_EnumDisplayBrightness_Low_Displaytext", resourceCulture);
            }
        }
        public static string ZTHardwareParameterViewModel_EnumDisplayBrightness_Medium_Displaytext {
            get {
                return ResourceManager.GetString("ZTHardwareParameterViewModel_EnumDisplayBrightness_Medium_Displaytext", resourceCulture);
            }
        }
        public static string ZTHardwareParameterViewModel_EnumDisplayBrightness_Off_Displaytext {
            get {
                return ResourceManager.GetString("ZTHardwareParameterViewModel_EnumDisplayBrightness_Off_Displaytext", resourceCulture);
            }
        }
        public static string ZTHardwareParameterViewModel_FingerprintMatchScoreMinimum_Display {
            get {
                return ResourceManager.GetString("ZTHardwareParameterViewModel_FingerprintMatchScoreMinimum_Display", resourceCulture);
            }
        }
        public static string ZTHardwareParameterViewModel_FingerprintSensorDeviceParameters_Display {
            get {
                return ResourceManager.GetString("ZTHardwareParameterViewModel_FingerprintSensorDeviceParameters_Display", resourceCulture);
            }
        }
        public static string ZTHardwareParameterViewModel_IsEnabledKeyBeep_Display {
            get {
                return ResourceManager.GetString("ZTHardwareParameterViewModel_IsEnabledKeyBeep_Display", resourceCulture);
            }
        }
        public static string ZTHardwareParameterViewModel_KeyBeep_Display {
            get {
                return ResourceManager.GetString("ZTHardwareParameterViewModel_KeyBeep_Display", resourceCulture);
            }
        }
        public static string ZTHardwareParameterViewModel_KeyRepeat_Display {
            get {
                return ResourceManager.GetString("ZTHardwareParameterViewModel_KeyRepeat_Display", resourceCulture);
            }
        }
        public static string ZTSystemInfoViewModel_ZEprofilSchemaVersion_Display {
            get {
                return ResourceManager.GetString("ZTSystemInfoViewModel_ZEprofilSchemaVersion_Display", resourceCulture);
            }
        }
        public static string ZTUserInterfaceStyleParameter_Edit_ButtonReset {
            get {
                return ResourceManager.GetString("ZTUserInterfaceStyleParameter_Edit_ButtonReset", resourceCulture);
            }
        }
        public static string ZTUserInterfaceStyleParameter_Edit_ButtonReset_Title {
            get {
                return ResourceManager.GetString("ZTUserInterfaceStyleParameter_Edit_ButtonReset_Title", resourceCulture);
            }
        }
        public static string ZTUserInterfaceStyleParameter_Edit_PanelClockDisplayTitel {
            get {
                return ResourceManager.GetString("ZTUserInterfaceStyleParameter_Edit_PanelClockDisplayTitel", resourceCulture);
            }
        }
        public static string ZTUserInterfaceStyleParameter_Edit_PanelDisplayTitel {
            get {
                return ResourceManager.GetString("ZTUserInterfaceStyleParameter_Edit_PanelDisplayTitel", resourceCulture);
            }
        }
        public static string ZTUserInterfaceStyleParameter_Edit_PanelIconsDisplayTitel {
            get {
                return ResourceManager.GetString("ZTUserInterfaceStyleParameter_Edit_PanelIconsDisplayTitel", resourceCulture);
            }
        }
        public static string ZTUserInterfaceStyleParameter_Edit_Title {
            get {
                return ResourceManager.GetString("ZTUserInterfaceStyleParameter_Edit_Title", resourceCulture);
            }
        }
        public static string ZTUserInterfaceStyleParameterViewModel_ActiveColor_Display {
            get {
                return ResourceManager.GetString("ZTUserInterfaceStyleParameterViewModel_ActiveColor_Display", resourceCulture);
            }
        }
        public static string ZTUserInterfaceStyleParameterViewModel_AnalogClockEnabled_Display {
            get {
                return ResourceManager.GetString("ZTUserInterfaceStyleParameterViewModel_AnalogClockEnabled_Display", resourceCulture);
            }
        }
        public static string ZTUserInterfaceStyleParameterViewModel_ColorSourceDescription_Display {
            get {
                return ResourceManager.GetString("ZTUserInterfaceStyleParameterViewModel_ColorSourceDescription_Display", resourceCulture);
            }
        }
        public static string ZTUserInterfaceStyleParameterViewModel_EnumIconCollectionTypes_Common_Displaytext {
            get {
                return ResourceManager.GetString("ZTUserInterfaceStyleParameterViewModel_EnumIconCollectionTypes_Common_Displaytext", resourceCulture);
            }
        }
        public static string ZTUserInterfaceStyleParameterViewModel_EnumIconCollectionTypes_Custom_Displaytext {
            get {
                return ResourceManager.GetString("ZTUserInterfaceStyleParameterViewModel_EnumIconCollectionTypes_Custom_Displaytext", resourceCulture);
            }
        }
        public static string ZTUserInterfaceStyleParameterViewModel_EnumIconCollectionTypes_ZTKaro_Displaytext {
            get {
                return ResourceManager.GetString("ZTUserInterfaceStyleParameterViewModel_EnumIconCollectionTypes_ZTKaro_Displaytext", resourceCulture);
            }
        }
        public static string ZTUserInterfaceStyleParameterViewModel_EnumIconCollectionTypes_ZTKaroTouch_Displaytext {
            get {
                return ResourceManager.GetString("ZTUserInterfaceStyleParameterViewModel_EnumIconCollectionTypes_ZTKaroTouch_Displaytext", resourceCulture);
            }
        }
        public static string ZTUserInterfaceStyleParameterViewModel_EnumIconCollectionTypes_ZTMobileApp_Displaytext {
            get {
                return ResourceManager.GetString("ZTUserInterfaceStyleParameterViewModel_EnumIconCollectionTypes_ZTMobileApp_Displaytext", resourceCulture);
            }
        }
        public static string ZTUserInterfaceStyleParameterViewModel_EnumIconCollectionTypes_ZTWebApp_Displaytext {
            get {
                return ResourceManager.GetString("ZTUserInterfaceStyleParameterViewModel_EnumIconCollectionTypes_ZTWebApp_Displaytext", resourceCulture);
            }
        }
        public static string ZTUserInterfaceStyleParameterViewModel_IconCollection_Display {
            get {
                return ResourceManager.GetString("ZTUserInterfaceStyleParameterViewModel_IconCollection_Display", resourceCulture);
            }
        }
        public static string ZTUserInterfaceStyleParameterViewModel_ListButtonTextColor_Display {
            get {
                return ResourceManager.GetString("ZTUserInterfaceStyleParameterViewModel_ListButtonTextColor_Display", resourceCulture);
            }
        }
        public static string ZTUserInterfaceStyleParameterViewModel_TextColor_Display {
            get {
                return ResourceManager.GetString("ZTUserInterfaceStyleParameterViewModel_TextColor_Display", resourceCulture);
            }
        }
        public static string ZTUserInterfaceStyleParameterViewModel_ThirdColor_Display {
            get {
                return ResourceManager.GetString("ZTUserInterfaceStyleParameterViewModel_ThirdColor_Display", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
