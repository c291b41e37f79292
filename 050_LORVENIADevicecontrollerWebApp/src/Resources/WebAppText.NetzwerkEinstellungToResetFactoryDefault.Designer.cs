namespace LORVENIA.Devicecontroller.WebApp.Resources {
    public partial class WebAppText {
        
        public static string NetzwerkEinstellung_Restart_Network_static_Title {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Restart_Network_static_Title", resourceCulture);
            }
        }
        
        public static string NetzwerkEinstellungService_EditWlanSettings_WLanAuthenticationMode_Failed {
            get {
                return ResourceManager.GetString("NetzwerkEinstellungService_EditWlanSettings_WLanAuthenticationMode_Failed", resourceCulture);
            }
        }
        
        public static string NetzwerkEinstellungViewModel_Description_Display {
            get {
                return ResourceManager.GetString("NetzwerkEinstellungViewModel_Description_Display", resourceCulture);
            }
        }
        
        public static string NetzwerkEinstellungViewModel_DnsServer_Display {
            get {
                return ResourceManager.GetString("NetzwerkEinstellungViewModel_DnsServer_Display", resourceCulture);
            }
        }
        
        public static string NetzwerkEinstellungViewModel_Gateway_Display {
            get {
                return ResourceManager.GetString("NetzwerkEinstellungViewModel_Gateway_Display", resourceCulture);
            }
        }
        
        public static string NetzwerkEinstellungViewModel_IdInterface_Display {
            get {
                return ResourceManager.GetString("NetzwerkEinstellungViewModel_IdInterface_Display", resourceCulture);
            }
        }
        
        public static string NetzwerkEinstellungViewModel_IpAdresse_Display {
            get {
                return ResourceManager.GetString("NetzwerkEinstellungViewModel_IpAdresse_Display", resourceCulture);
            }
        }
        
        public static string NetzwerkEinstellungViewModel_IsDHCP_Display {
            get {
                return ResourceManager.GetString("NetzwerkEinstellungViewModel_IsDHCP_Display", resourceCulture);
            }
        }
        
        public static string NetzwerkEinstellungViewModel_IsEnabled_Display {
            get {
                return ResourceManager.GetString("NetzwerkEinstellungViewModel_IsEnabled_Display", resourceCulture);
            }
        }
        
        public static string NetzwerkEinstellungViewModel_IsNOTDHCP_Display {
            get {
                return ResourceManager.GetString("NetzwerkEinstellungViewModel_IsNOTDHCP_Display", resourceCulture);
            }
        }
        
        public static string NetzwerkEinstellungViewModel_MacAdresse_Display {
            get {
                return ResourceManager.GetString("NetzwerkEinstellungViewModel_MacAdresse_Display", resourceCulture);
            }
        }
        
        public static string NetzwerkEinstellungViewModel_MtuSize_Display {
            get {
                return ResourceManager.GetString("NetzwerkEinstellungViewModel_MtuSize_Display", resourceCulture);
            }
        }
        
        public static string NetzwerkEinstellungViewModel_Netzmaske_Display {
            get {
                return ResourceManager.GetString("NetzwerkEinstellungViewModel_Netzmaske_Display", resourceCulture);
            }
        }
        
        public static string NetzwerkEinstellungViewModel_UseDefaultMtuSize_Display {
            get {
                return ResourceManager.GetString("NetzwerkEinstellungViewModel_UseDefaultMtuSize_Display", resourceCulture);
            }
        }
        
        public static string NetzwerkMonitor_Index_DNS_Display {
            get {
                return ResourceManager.GetString("NetzwerkMonitor_Index_DNS_Display", resourceCulture);
            }
        }
        
        public static string NetzwerkMonitor_Index_DnsPing_PanelTitle {
            get {
                return ResourceManager.GetString("NetzwerkMonitor_Index_DnsPing_PanelTitle", resourceCulture);
            }
        }
        
        public static string NetzwerkMonitor_Index_NetworkInterfaces_PanelTitle {
            get {
                return ResourceManager.GetString("NetzwerkMonitor_Index_NetworkInterfaces_PanelTitle", resourceCulture);
            }
        }
        
        public static string NetzwerkMonitor_Index_Ping_Display {
            get {
                return ResourceManager.GetString("NetzwerkMonitor_Index_Ping_Display", resourceCulture);
            }
        }
        
        public static string NetzwerkMonitor_Index_PingHost_Label_Display {
            get {
                return ResourceManager.GetString("NetzwerkMonitor_Index_PingHost_Label_Display", resourceCulture);
            }
        }
        
        public static string NetzwerkMonitor_Index_PingHost_PlaceholderName {
            get {
                return ResourceManager.GetString("NetzwerkMonitor_Index_PingHost_PlaceholderName", resourceCulture);
            }
        }
        
        public static string NetzwerkMonitor_Index_ViewTitle {
            get {
                return ResourceManager.GetString("NetzwerkMonitor_Index_ViewTitle", resourceCulture);
            }
        }
        
        public static string NetzwerkMonitorViewModel_InterfaceName_Display {
            get {
                return ResourceManager.GetString("NetzwerkMonitorViewModel_InterfaceName_Display", resourceCulture);
            }
        }
        
        public static string NetzwerkMonitorViewModel_InterfaceName_eth0_Display {
            get {
                return ResourceManager.GetString("NetzwerkMonitorViewModel_InterfaceName_eth0_Display", resourceCulture);
            }
        }
        
        public static string NetzwerkMonitorViewModel_InterfaceName_inet0_Display {
            get {
                return ResourceManager.GetString("NetzwerkMonitorViewModel_InterfaceName_inet0_Display", resourceCulture);
            }
        }
        
        public static string NetzwerkMonitorViewModel_InterfaceName_ppp0_Display {
            get {
                return ResourceManager.GetString("NetzwerkMonitorViewModel_InterfaceName_ppp0_Display", resourceCulture);
            }
        }
        
        public static string NetzwerkMonitorViewModel_InterfaceName_tun0_Display {
            get {
                return ResourceManager.GetString("NetzwerkMonitorViewModel_InterfaceName_tun0_Display", resourceCulture);
            }
        }
        
        public static string NetzwerkMonitorViewModel_InterfaceName_wlan0_Display {
            get {
                return ResourceManager.GetString("NetzwerkMonitorViewModel_InterfaceName_wlan0_Display", resourceCulture);
            }
        }
        
        public static string NetzwerkMonitorViewModel_OperationalStatus_Display {
            get {
                return ResourceManager.GetString("NetzwerkMonitorViewModel_OperationalStatus_Display", resourceCulture);
            }
        }
        
        public static string NetzwerkTcpDump_Index_Files_PanelTitle {
            get {
                return ResourceManager.GetString("NetzwerkTcpDump_Index_Files_PanelTitle", resourceCulture);
            }
        }
        
        public static string NetzwerkTcpDump_Index_IsRunning_Message {
            get {
                return ResourceManager.GetString("NetzwerkTcpDump_Index_IsRunning_Message", resourceCulture);
            }
        }
        
        public static string NetzwerkTcpDump_Index_ViewTitle {
            get {
                return ResourceManager.GetString("NetzwerkTcpDump_Index_ViewTitle", resourceCulture);
            }
        }
        
        public static string NetzwerkTcpDump_Index_Warn_Message {
            get {
                return ResourceManager.GetString("NetzwerkTcpDump_Index_Warn_Message", resourceCulture);
            }
        }
        
        public static string NetzwerkTcpDumpFileViewModel_FileLastWriteTime_Display {
            get {
                return ResourceManager.GetString("NetzwerkTcpDumpFileViewModel_FileLastWriteTime_Display", resourceCulture);
            }
        }
        
        public static string NetzwerkTcpDumpFileViewModel_FileLength_Display {
            get {
                return ResourceManager.GetString("NetzwerkTcpDumpFileViewModel_FileLength_Display", resourceCulture);
            }
        }
        
        public static string NetzwerkTcpDumpFileViewModel_FileLengthKb_Display {
            get {
                return ResourceManager.GetString("NetzwerkTcpDumpFileViewModel_FileLengthKb_Display", resourceCulture);
            }
        }
        
        public static string NetzwerkTcpDumpFileViewModel_FileName_Display {
            get {
                return ResourceManager.GetString("NetzwerkTcpDumpFileViewModel_FileName_Display", resourceCulture);
            }
        }
        
        public static string NetzwerkTcpDumpUebersichtViewModel_NetworkInterface_Display {
            get {
                return ResourceManager.GetString("NetzwerkTcpDumpUebersichtViewModel_NetworkInterface_Display", resourceCulture);
            }
        }
        
        public static string PanelTitle_Einstellungen {
            get {
                return ResourceManager.GetString("PanelTitle_Einstellungen", resourceCulture);
            }
        }
        
        public static string PasswortAendern_Index_button_PasswortAendern_title {
            get {
                return ResourceManager.GetString("PasswortAendern_Index_button_PasswortAendern_title", resourceCulture);
            }
        }
        
        public static string PasswortAendern_Index_Title {
            get {
                return ResourceManager.GetString("PasswortAendern_Index_Title", resourceCulture);
            }
        }
        
        public static string PasswortAendernController_SuccesMsg_OldPasswordWrong {
            get {
                return ResourceManager.GetString("PasswortAendernController_SuccesMsg_OldPasswordWrong", resourceCulture);
            }
        }
        
        public static string PasswortAendernController_SuccesMsg_ResetPasswordSuccess {
            get {
                return ResourceManager.GetString("PasswortAendernController_SuccesMsg_ResetPasswordSuccess", resourceCulture);
            }
        }
        
        public static string PasswortAendernController_SuccesMsg_SavePasswordSuccess {
            get {
                return ResourceManager.GetString("PasswortAendernController_SuccesMsg_SavePasswordSuccess", resourceCulture);
            }
        }
        
        public static string PasswortAendernViewModel_OldPassword_Display {
            get {
                return ResourceManager.GetString("PasswortAendernViewModel_OldPassword_Display", resourceCulture);
            }
        }
        
        public static string PasswortAendernViewModel_Password_Display {
            get {
                return ResourceManager.GetString("PasswortAendernViewModel_Password_Display", resourceCulture);
            }
        }
        
        public static string PasswortAendernViewModel_RepeatPassword_Display {
            get {
                return ResourceManager.GetString("PasswortAendernViewModel_RepeatPassword_Display", resourceCulture);
            }
        }
        
        public static string ProfilSignierung_Edit_LastKeySource_File {
            get {
                return ResourceManager.GetString("ProfilSignierung_Edit_LastKeySource_File", resourceCulture);
            }
        }
        
        public static string ProfilSignierung_Index_btn_uebernehmen {
            get {
                return ResourceManager.GetString("ProfilSignierung_Index_btn_uebernehmen", resourceCulture);
            }
        }
        
        public static string ProfilSignierung_Index_PanelTitle_ZK {
            get {
                return ResourceManager.GetString("ProfilSignierung_Index_PanelTitle_ZK", resourceCulture);
            }
        }
        
        public static string ProfilSignierung_Index_PanelTitle_ZW {
            get {
                return ResourceManager.GetString("ProfilSignierung_Index_PanelTitle_ZW", resourceCulture);
            }
        }
        
        public static string ProfilSignierung_Index_ViewTitle {
            get {
                return ResourceManager.GetString("ProfilSignierung_Index_ViewTitle", resourceCulture);
            }
        }
        
        public static string ProfilSignierungModeViewModel_Mode_Automatic_Display {
            get {
                return ResourceManager.GetString("ProfilSignierungModeViewModel_Mode_Automatic_Display", resourceCulture);
            }
        }
        
        public static string ProfilSignierungModeViewModel_Mode_Disabled_Display {
            get {
                return ResourceManager.GetString("ProfilSignierungModeViewModel_Mode_Disabled_Display", resourceCulture);
            }
        }
        
        public static string ProfilSignierungModeViewModel_Mode_Manual_Display {
            get {
                return ResourceManager.GetString("ProfilSignierungModeViewModel_Mode_Manual_Display", resourceCulture);
            }
        }
        
        public static string ProfilSignierungViewModel_Key_Display {
            get {
                return ResourceManager.GetString("ProfilSignierungViewModel_Key_Display", resourceCulture);
            }
        }
        
        public static string ProfilSignierungViewModel_LastKeySource_Display {
            get {
                return ResourceManager.GetString("ProfilSignierungViewModel_LastKeySource_Display", resourceCulture);
            }
        }
        
        public static string ProfilSignierungViewModel_LastKeyUpdate_Display {
            get {
                return ResourceManager.GetString("ProfilSignierungViewModel_LastKeyUpdate_Display", resourceCulture);
            }
        }
        
        public static string ProfilSignierungViewModel_Mode_Display {
            get {
                return ResourceManager.GetString("ProfilSignierungViewModel_Mode_Display", resourceCulture);
            }
        }
        
        public static string Reboot_Index_AutoReboot_PanelTitle {
            get {
                return ResourceManager.GetString("Reboot_Index_AutoReboot_PanelTitle", resourceCulture);
            }
        }
        
        public static string Reboot_Index_HoursMinutes_PlaceholderName {
            get {
                return ResourceManager.GetString("Reboot_Index_HoursMinutes_PlaceholderName", resourceCulture);
            }
        }
        
        public static string Reboot_Index_NeustartButton_Display {
            get {
                return ResourceManager.GetString("Reboot_Index_NeustartButton_Display", resourceCulture);
            }
        }
        
        public static string Reboot_Index_ViewTitle {
            get {
                return ResourceManager.GetString("Reboot_Index_ViewTitle", resourceCulture);
            }
        }
        
        public static string Reboot_Index_WarningText_1 {
            get {
                return ResourceManager.GetString("Reboot_Index_WarningText_1", resourceCulture);
            }
        }
        
        public static string Reboot_Index_WarningText_2 {
            get {
                return ResourceManager.GetString("Reboot_Index_WarningText_2", resourceCulture);
            }
        }
        
        public static string Reboot_Reboot_infoText {
            get {
                return ResourceManager.GetString("Reboot_Reboot_infoText", resourceCulture);
            }
        }
        
        public static string Reboot_Reboot_linkText {
            get {
                return ResourceManager.GetString("Reboot_Reboot_linkText", resourceCulture);
            }
        }
        
        public static string Reboot_Reboot_refreshText {
            get {
                return ResourceManager.GetString("Reboot_Reboot_refreshText", resourceCulture);
            }
        }
        
        public static string Reboot_Reboot_secText {
            get {
                return ResourceManager.GetString("Reboot_Reboot_secText", resourceCulture);
            }
        }
        
        public static string Reboot_Reboot_Title {
            get {
                return ResourceManager.GetString("Reboot_Reboot_Title", resourceCulture);
            }
        }
        
        public static string Reboot_refreshTime {
            get {
                return ResourceManager.GetString("Reboot_refreshTime", resourceCulture);
            }
        }
        
        public static string RebootViewModel_DayOfWeek_Display {
            get {
                return ResourceManager.GetString("RebootViewModel_DayOfWeek_Display", resourceCulture);
            }
        }
        
        public static string RebootViewModel_DayOfWeek_Friday_Display {
            get {
                return ResourceManager.GetString("RebootViewModel_DayOfWeek_Friday_Display", resourceCulture);
            }
        }
        
        public static string RebootViewModel_DayOfWeek_Monday_Display {
            get {
                return ResourceManager.GetString("RebootViewModel_DayOfWeek_Monday_Display", resourceCulture);
            }
        }
        
        public static string RebootViewModel_DayOfWeek_Saturday_Display {
            get {
                return ResourceManager.GetString("RebootViewModel_DayOfWeek_Saturday_Display", resourceCulture);
            }
        }
        
        public static string RebootViewModel_DayOfWeek_Sunday_Display {
            get {
                return ResourceManager.GetString("RebootViewModel_DayOfWeek_Sunday_Display", resourceCulture);
            }
        }
        
        public static string RebootViewModel_DayOfWeek_Thursday_Display {
            get {
                return ResourceManager.GetString("RebootViewModel_DayOfWeek_Thursday_Display", resourceCulture);
            }
        }
        
        public static string RebootViewModel_DayOfWeek_Tuesday_Display {
            get {
                return ResourceManager.GetString("RebootViewModel_DayOfWeek_Tuesday_Display", resourceCulture);
            }
        }
        
        public static string RebootViewModel_DayOfWeek_Wednesday_Display {
            get {
                return ResourceManager.GetString("RebootViewModel_DayOfWeek_Wednesday_Display", resourceCulture);
            }
        }
        
        public static string RebootViewModel_HoursMinutes_Display {
            get {
                return ResourceManager.GetString("RebootViewModel_HoursMinutes_Display", resourceCulture);
            }
        }
        
        public static string RebootViewModel_IsEnabledAutoReboot_Display {
            get {
                return ResourceManager.GetString("RebootViewModel_IsEnabledAutoReboot_Display", resourceCulture);
            }
        }
        
        public static string RegisterDevice_ButtonRegister_display {
            get {
                return ResourceManager.GetString("RegisterDevice_ButtonRegister_display", resourceCulture);
            }
        }
        
        public static string RegisterDevice_ButtonRegister_title {
            get {
                return ResourceManager.GetString("RegisterDevice_ButtonRegister_title", resourceCulture);
            }
        }
        
        public static string RegisterDevice_ButtonRegister_weiter {
            get {
                return ResourceManager.GetString("RegisterDevice_ButtonRegister_weiter", resourceCulture);
            }
        }
        
        public static string RegisterDevice_ButtonUnRegister_display {
            get {
                return ResourceManager.GetString("RegisterDevice_ButtonUnRegister_display", resourceCulture);
            }
        }
        
        public static string RegisterDevice_ButtonUnRegister_title {
            get {
                return ResourceManager.GetString("RegisterDevice_ButtonUnRegister_title", resourceCulture);
            }
        }
        
        public static string RegisterDevice_ErrorMsg_DeviceNotRegistered {
            get {
                return ResourceManager.GetString("RegisterDevice_ErrorMsg_DeviceNotRegistered", resourceCulture);
            }
        }
        
        public static string RegisterDevice_ErrorMsg_UnregisterDeviceIdm {
            get {
                return ResourceManager.GetString("RegisterDevice_ErrorMsg_UnregisterDeviceIdm", resourceCulture);
            }
        }
        
        public static string RegisterDevice_Index_ViewTitle {
            get {
                return ResourceManager.GetString("RegisterDevice_Index_ViewTitle", resourceCulture);
            }
        }
        
        public static string RegisterDevice_LabelDeviceNotRegistered_text {
            get {
                return ResourceManager.GetString("RegisterDevice_LabelDeviceNotRegistered_text", resourceCulture);
            }
        }
        
        public static string RegisterDevice_LabelRegisterStep1_Hinweis {
            get {
                return ResourceManager.GetString("RegisterDevice_LabelRegisterStep1_Hinweis", resourceCulture);
            }
        }
        
        public static string RegisterDevice_LabelRegisterStep2_Hinweis {
            get {
                return ResourceManager.GetString("RegisterDevice_LabelRegisterStep2_Hinweis", resourceCulture);
            }
        }
        
        public static string RegisterDevice_PanelTitle_Idm {
            get {
                return ResourceManager.GetString("RegisterDevice_PanelTitle_Idm", resourceCulture);
            }
        }
        
        public static string RegisterDevice_PanelTitle_Registrieren {
            get {
                return ResourceManager.GetString("RegisterDevice_PanelTitle_Registrieren", resourceCulture);
            }
        }
        
        public static string RegisterDevice_PanelTitle_SslCertificates {
            get {
                return ResourceManager.GetString("RegisterDevice_PanelTitle_SslCertificates", resourceCulture);
            }
        }
        
        public static string RegisterDevice_PanelTitle_TService {
            get {
                return ResourceManager.GetString("RegisterDevice_PanelTitle_TService", resourceCulture);
            }
        }
        
        public static string RegisterDevice_PanelTitle_Zkm {
            get {
                return ResourceManager.GetString("RegisterDevice_PanelTitle_Zkm", resourceCulture);
            }
        }
        
        public static string RegisterDevice_PanelTitle_Zwm {
            get {
                return ResourceManager.GetString("RegisterDevice_PanelTitle_Zwm", resourceCulture);
            }
        }
        
        public static string RegisterDevice_RegisterStep0_ConnectToDataHub_Display {
            get {
                return ResourceManager.GetString("RegisterDevice_RegisterStep0_ConnectToDataHub_Display", resourceCulture);
            }
        }
        
        public static string RegisterDevice_RegisterStep0_ConnectToIdm_Display {
            get {
                return ResourceManager.GetString("RegisterDevice_RegisterStep0_ConnectToIdm_Display", resourceCulture);
            }
        }
        
        public static string RegisterDevice_RegisterStep0_ConnectToIDM_Hinweis {
            get {
                return ResourceManager.GetString("RegisterDevice_RegisterStep0_ConnectToIDM_Hinweis", resourceCulture);
            }
        }
        
        public static string RegisterDevice_RegisterStep0_ConnectToTServiceDirect_Display {
            get {
                return ResourceManager.GetString("RegisterDevice_RegisterStep0_ConnectToTServiceDirect_Display", resourceCulture);
            }
        }
        
        public static string RegisterDevice_RegisterStep0_ConnectToTServiceDirect_Hinweis {
            get {
                return ResourceManager.GetString("RegisterDevice_RegisterStep0_ConnectToTServiceDirect_Hinweis", resourceCulture);
            }
        }
        
        public static string RegisterDevice_RegisterStep0_ConnectToTServiceWithIDM_Display {
            get {
                return ResourceManager.GetString("RegisterDevice_RegisterStep0_ConnectToTServiceWithIDM_Display", resourceCulture);
            }
        }
        
        public static string RegisterDevice_RegisterStep0_ConnectToTServiceWithIDM_Hinweis {
            get {
                return ResourceManager.GetString("RegisterDevice_RegisterStep0_ConnectToTServiceWithIDM_Hinweis", resourceCulture);
            }
        }
        
        public static string RegisterDevice_RegisterStep0_PanelTitle {
            get {
                return ResourceManager.GetString("RegisterDevice_RegisterStep0_PanelTitle", resourceCulture);
            }
        }
        
        public static string RegisterDevice_RegisterStep1_DirectDataHub_AllowAllCertificates_InfoText {
            get {
                return ResourceManager.GetString("RegisterDevice_RegisterStep1_DirectDataHub_AllowAllCertificates_InfoText", resourceCulture);
            }
        }
        
        public static string RegisterDevice_RegisterStep1_DirectDataHub_BuildUrlAndCheckDataHubConnection_ResultOk {
            get {
                return ResourceManager.GetString("RegisterDevice_RegisterStep1_DirectDataHub_BuildUrlAndCheckDataHubConnection_ResultOk", resourceCulture);
            }
        }
        
        public static string RegisterDevice_RegisterStep1_DirectDataHub_Devicename_InfoText {
            get {
                return ResourceManager.GetString("RegisterDevice_RegisterStep1_DirectDataHub_Devicename_InfoText", resourceCulture);
            }
        }
        
        public static string RegisterDevice_RegisterStep1_DirectDataHub_InfoText {
            get {
                return ResourceManager.GetString("RegisterDevice_RegisterStep1_DirectDataHub_InfoText", resourceCulture);
            }
        }
        
        public static string RegisterDevice_RegisterStep1_DirectDataHub_Secret_InfoText {
            get {
                return ResourceManager.GetString("RegisterDevice_RegisterStep1_DirectDataHub_Secret_InfoText", resourceCulture);
            }
        }
        
        public static string RegisterDevice_RegisterStep1_DirectDataHub_Service_InfoText {
            get {
                return ResourceManager.GetString("RegisterDevice_RegisterStep1_DirectDataHub_Service_InfoText", resourceCulture);
            }
        }
        
        public static string RegisterDevice_RegisterStep1_Idm_Service_InfoText {
            get {
                return ResourceManager.GetString("RegisterDevice_RegisterStep1_Idm_Service_InfoText", resourceCulture);
            }
        }
        
        public static string RegisterDevice_RegisterStep2_NextSteps_InfoText {
            get {
                return ResourceManager.GetString("RegisterDevice_RegisterStep2_NextSteps_InfoText", resourceCulture);
            }
        }
        
        public static string RegisterDevice_RegisterStep2_NextSteps_ManagementZK {
            get {
                return ResourceManager.GetString("RegisterDevice_RegisterStep2_NextSteps_ManagementZK", resourceCulture);
            }
        }
        
        public static string RegisterDevice_RegisterStep2_NextSteps_ManagementZW {
            get {
                return ResourceManager.GetString("RegisterDevice_RegisterStep2_NextSteps_ManagementZW", resourceCulture);
            }
        }
        
        public static string RegisterDeviceDirectDataHubViewModel_TServiceDataHub_Display {
            get {
                return ResourceManager.GetString("RegisterDeviceDirectDataHubViewModel_TServiceDataHub_Display", resourceCulture);
            }
        }
        
        public static string RegisterDeviceIdmViewModel_DataHubNichtErreichbar {
            get {
                return ResourceManager.GetString("RegisterDeviceIdmViewModel_DataHubNichtErreichbar", resourceCulture);
            }
        }
        
        public static string RegisterDeviceIdmViewModel_IdmServiceHost_Display {
            get {
                return ResourceManager.GetString("RegisterDeviceIdmViewModel_IdmServiceHost_Display", resourceCulture);
            }
        }
        
        public static string RegisterDeviceIdmViewModel_IdmServiceHost_Required {
            get {
                return ResourceManager.GetString("RegisterDeviceIdmViewModel_IdmServiceHost_Required", resourceCulture);
            }
        }
        
        public static string RegisterDeviceIdmViewModel_IdmServiceUrl_NotFound {
            get {
                return ResourceManager.GetString("RegisterDeviceIdmViewModel_IdmServiceUrl_NotFound", resourceCulture);
            }
        }
        
        public static string RegisterDeviceIdmViewModel_IsEnabledZTProgrammierstation {
            get {
                return ResourceManager.GetString("RegisterDeviceIdmViewModel_IsEnabledZTProgrammierstation", resourceCulture);
            }
        }
        
        public static string RegisterDeviceViewModel_DirectDatahubSecret_Display {
            get {
                return ResourceManager.GetString("RegisterDeviceViewModel_DirectDatahubSecret_Display", resourceCulture);
            }
        }
        
        public static string RegisterDeviceViewModel_IsActiveDisabledSslCertificateValidation_Display {
            get {
                return ResourceManager.GetString("RegisterDeviceViewModel_IsActiveDisabledSslCertificateValidation_Display", resourceCulture);
            }
        }
        
        public static string RegisterDeviceViewModel_IsActiveGetDataFromManagement_Display {
            get {
                return ResourceManager.GetString("RegisterDeviceViewModel_IsActiveGetDataFromManagement_Display", resourceCulture);
            }
        }
        
        public static string RegisterDeviceViewModel_IsActiveSendDataHubEvent_Display {
            get {
                return ResourceManager.GetString("RegisterDeviceViewModel_IsActiveSendDataHubEvent_Display", resourceCulture);
            }
        }
        
        public static string RegisterDeviceViewModel_MandantName_Display {
            get {
                return ResourceManager.GetString("RegisterDeviceViewModel_MandantName_Display", resourceCulture);
            }
        }
        
        public static string RegisterDeviceViewModel_MandantToken_Display {
            get {
                return ResourceManager.GetString("RegisterDeviceViewModel_MandantToken_Display", resourceCulture);
            }
        }
        
        public static string RegisterDeviceViewModel_RegisterDiviceState_Display {
            get {
                return ResourceManager.GetString("RegisterDeviceViewModel_RegisterDiviceState_Display", resourceCulture);
            }
        }
        
        public static string RegisterDeviceViewModel_TuercontrollerToken_Display {
            get {
                return ResourceManager.GetString("RegisterDeviceViewModel_TuercontrollerToken_Display", resourceCulture);
            }
        }
        
        public static string RegisterDeviceViewModel_ZeiterfassungsgeraetToken_Display {
            get {
                return ResourceManager.GetString("RegisterDeviceViewModel_ZeiterfassungsgeraetToken_Display", resourceCulture);
            }
        }
        
        public static string RegisterProgrammierstation_ButtonCancel_display {
            get {
                return ResourceManager.GetString("RegisterProgrammierstation_ButtonCancel_display", resourceCulture);
            }
        }
        
        public static string RegisterProgrammierstation_ButtonCancel_title {
            get {
                return ResourceManager.GetString("RegisterProgrammierstation_ButtonCancel_title", resourceCulture);
            }
        }
        
        public static string RegisterProgrammierstation_ButtonDisable_display {
            get {
                return ResourceManager.GetString("RegisterProgrammierstation_ButtonDisable_display", resourceCulture);
            }
        }
        
        public static string RegisterProgrammierstation_ButtonDisable_title {
            get {
                return ResourceManager.GetString("RegisterProgrammierstation_ButtonDisable_title", resourceCulture);
            }
        }
        
        public static string RegisterProgrammierstation_ButtonEnable_display {
            get {
                return ResourceManager.GetString("RegisterProgrammierstation_ButtonEnable_display", resourceCulture);
            }
        }
        
        public static string RegisterProgrammierstation_ButtonEnable_title {
            get {
                return ResourceManager.GetString("RegisterProgrammierstation_ButtonEnable_title", resourceCulture);
            }
        }
        
        public static string RegisterProgrammierstation_Enable_PanelTitle {
            get {
                return ResourceManager.GetString("RegisterProgrammierstation_Enable_PanelTitle", resourceCulture);
            }
        }
        
        public static string RegisterProgrammierstation_Enable_ViewTitle {
            get {
                return ResourceManager.GetString("RegisterProgrammierstation_Enable_ViewTitle", resourceCulture);
            }
        }
        
        public static string RegisterProgrammierstation_ErrorMsg_Disable {
            get {
                return ResourceManager.GetString("RegisterProgrammierstation_ErrorMsg_Disable", resourceCulture);
            }
        }
        
        public static string RegisterProgrammierstation_ErrorMsg_Enable {
            get {
                return ResourceManager.GetString("RegisterProgrammierstation_ErrorMsg_Enable", resourceCulture);
            }
        }
        
        public static string RegisterProgrammierstation_Index_ViewTitle {
            get {
                return ResourceManager.GetString("RegisterProgrammierstation_Index_ViewTitle", resourceCulture);
            }
        }
        
        public static string RegisterProgrammierstation_LabelDisabled_text {
            get {
                return ResourceManager.GetString("RegisterProgrammierstation_LabelDisabled_text", resourceCulture);
            }
        }
        
        public static string RegisterProgrammierstation_LabelEnable_text {
            get {
                return ResourceManager.GetString("RegisterProgrammierstation_LabelEnable_text", resourceCulture);
            }
        }
        
        public static string RegisterProgrammierstation_LabelIsEnabled_text {
            get {
                return ResourceManager.GetString("RegisterProgrammierstation_LabelIsEnabled_text", resourceCulture);
            }
        }
        
        public static string RegisterProgrammierstation_PanelTitle {
            get {
                return ResourceManager.GetString("RegisterProgrammierstation_PanelTitle", resourceCulture);
            }
        }
        
        public static string RegisterProgrammierstation_PanelTitle_Zkm {
            get {
                return ResourceManager.GetString("RegisterProgrammierstation_PanelTitle_Zkm", resourceCulture);
            }
        }
        
        public static string RegisterProgrammierstationUebersichtViewModel_IdmServiceHost_Display {
            get {
                return ResourceManager.GetString("RegisterProgrammierstationUebersichtViewModel_IdmServiceHost_Display", resourceCulture);
            }
        }
        
        public static string RegisterProgrammierstationUebersichtViewModel_MandantName_Display {
            get {
                return ResourceManager.GetString("RegisterProgrammierstationUebersichtViewModel_MandantName_Display", resourceCulture);
            }
        }
        
        public static string RegisterProgrammierstationViewModel_TuercontrollerToken_Display {
            get {
                return ResourceManager.GetString("RegisterProgrammierstationViewModel_TuercontrollerToken_Display", resourceCulture);
            }
        }
        
        public static string RegisterStep1_Warning_NotDeletedEventsExists {
            get {
                return ResourceManager.GetString("RegisterStep1_Warning_NotDeletedEventsExists", resourceCulture);
            }
        }
        
        public static string ResetFactoryDefault_Index_button_RestoreFactoryDefault_title {
            get {
                return ResourceManager.GetString("ResetFactoryDefault_Index_button_RestoreFactoryDefault_title", resourceCulture);
            }
        }
        
        public static string ResetFactoryDefault_Index_ModalInfoText {
            get {
                return ResourceManager.GetString("ResetFactoryDefault_Index_ModalInfoText", resourceCulture);
            }
        }
        
        public static string ResetFactoryDefault_Index_RestoreWarningText {
            get {
                return ResourceManager.GetString("ResetFactoryDefault_Index_RestoreWarningText", resourceCulture);
            }
        }
    }
}
