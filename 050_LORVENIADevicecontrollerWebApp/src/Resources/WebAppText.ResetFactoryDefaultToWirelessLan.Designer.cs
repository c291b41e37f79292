namespace LORVENIA.Devicecontroller.WebApp.Resources {
    using System;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die ResX-Datei und führen Sie ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class WebAppText {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Preconditions ähnelt.
        /// </summary>
        public static string ResetFactoryDefault_Index_TableHeaderPreconditions {
            get {
                return ResourceManager.GetString("ResetFactoryDefault_Index_TableHeaderPreconditions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wenn Transponder Daten gelöscht werden, empfiehlt sich zuvor eine Transponder Datei Export zu erstellen ähnelt.
        /// </summary>
        public static string ResetFactoryDefault_Index_TransponderExportWarning {
            get {
                return ResourceManager.GetString("ResetFactoryDefault_Index_TransponderExportWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auf Werkseinstellung setzen ähnelt.
        /// </summary>
        public static string ResetFactoryDefault_Index_ViewTitle {
            get {
                return ResourceManager.GetString("ResetFactoryDefault_Index_ViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Erweiterte Einstellungen ähnelt.
        /// </summary>
        public static string Schedule_Edit_PanelErweitertTitel {
            get {
                return ResourceManager.GetString("Schedule_Edit_PanelErweitertTitel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstellungen ähnelt.
        /// </summary>
        public static string Schedule_Edit_PanelTitel {
            get {
                return ResourceManager.GetString("Schedule_Edit_PanelTitel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Scheduler - Job bearbeiten ähnelt.
        /// </summary>
        public static string Schedule_Edit_Title {
            get {
                return ResourceManager.GetString("Schedule_Edit_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schedulerjobs ähnelt.
        /// </summary>
        public static string Schedule_Index_ViewTitle {
            get {
                return ResourceManager.GetString("Schedule_Index_ViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Scheduler-Event Job Verwaltung ähnelt.
        /// </summary>
        public static string Schedule_IndexEvents_ViewTitle {
            get {
                return ResourceManager.GetString("Schedule_IndexEvents_ViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeiten ähnelt.
        /// </summary>
        public static string Schedule_IndexGrid_button_bearbeiten_title {
            get {
                return ResourceManager.GetString("Schedule_IndexGrid_button_bearbeiten_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die aktiv ähnelt.
        /// </summary>
        public static string Schedule_IndexGrid_IsEnabledEinstellung_Title {
            get {
                return ResourceManager.GetString("Schedule_IndexGrid_IsEnabledEinstellung_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die aktiv ähnelt.
        /// </summary>
        public static string Schedule_IndexGrid_IsEnabledSyncManagement_Title {
            get {
                return ResourceManager.GetString("Schedule_IndexGrid_IsEnabledSyncManagement_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Days ähnelt.
        /// </summary>
        public static string ScheduleViewModel_Days {
            get {
                return ResourceManager.GetString("ScheduleViewModel_Days", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Täglich ähnelt.
        /// </summary>
        public static string ScheduleViewModel_EnumScheduleType_Daily_Displaytext {
            get {
                return ResourceManager.GetString("ScheduleViewModel_EnumScheduleType_Daily_Displaytext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Intervall ähnelt.
        /// </summary>
        public static string ScheduleViewModel_EnumScheduleType_Interval_Displaytext {
            get {
                return ResourceManager.GetString("ScheduleViewModel_EnumScheduleType_Interval_Displaytext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kein Scheduling ähnelt.
        /// </summary>
        public static string ScheduleViewModel_EnumScheduleType_None_Displaytext {
            get {
                return ResourceManager.GetString("ScheduleViewModel_EnumScheduleType_None_Displaytext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Intervall ähnelt.
        /// </summary>
        public static string ScheduleViewModel_Interval_Display {
            get {
                return ResourceManager.GetString("ScheduleViewModel_Interval_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktiv ähnelt.
        /// </summary>
        public static string ScheduleViewModel_IsEnabledEinstellung_Display {
            get {
                return ResourceManager.GetString("ScheduleViewModel_IsEnabledEinstellung_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktiv ähnelt.
        /// </summary>
        public static string ScheduleViewModel_IsEnabledSyncManagement_Display {
            get {
                return ResourceManager.GetString("ScheduleViewModel_IsEnabledSyncManagement_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Job Name ähnelt.
        /// </summary>
        public static string ScheduleViewModel_Name_Display {
            get {
                return ResourceManager.GetString("ScheduleViewModel_Name_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Startzeit ähnelt.
        /// </summary>
        public static string ScheduleViewModel_StartTime_Display {
            get {
                return ResourceManager.GetString("ScheduleViewModel_StartTime_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausführungszeit ähnelt.
        /// </summary>
        public static string ScheduleViewModel_TicksDisplay_Display {
            get {
                return ResourceManager.GetString("ScheduleViewModel_TicksDisplay_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle X Tag(e) ähnelt.
        /// </summary>
        public static string ScheduleViewModel_TicksDisplay_Interval_Title {
            get {
                return ResourceManager.GetString("ScheduleViewModel_TicksDisplay_Interval_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die täglich um { 0 } Uhr ähnelt.
        /// </summary>
        public static string ScheduleViewModel_TicksGridDisplay_Daily_Text {
            get {
                return ResourceManager.GetString("ScheduleViewModel_TicksGridDisplay_Daily_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die alle { 0 } Tag(e) ähnelt.
        /// </summary>
        public static string ScheduleViewModel_TicksGridDisplay_Interval_Text {
            get {
                return ResourceManager.GetString("ScheduleViewModel_TicksGridDisplay_Interval_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jobtyp ähnelt.
        /// </summary>
        public static string ScheduleViewModel_Type_Display {
            get {
                return ResourceManager.GetString("ScheduleViewModel_Type_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Akzeptieren ähnelt.
        /// </summary>
        public static string Shared_CookieConsentPartial_acceptText {
            get {
                return ResourceManager.GetString("Shared_CookieConsentPartial_acceptText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Diese Webseite verwendet Cookies, um Ihre Erfahrung zu verbessern. Wenn Sie auf der Seite navigieren, akzeptieren Sie die Verwendung von Cookies in Übereinstimmung mit unserer Richtlinie für Cookies. ähnelt.
        /// </summary>
        public static string Shared_CookieConsentPartial_cookieInfoText {
            get {
                return ResourceManager.GetString("Shared_CookieConsentPartial_cookieInfoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ERROR ähnelt.
        /// </summary>
        public static string Shared_ErrorIdentity_Message_Display {
            get {
                return ResourceManager.GetString("Shared_ErrorIdentity_Message_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abmelden ähnelt.
        /// </summary>
        public static string Shared_Layout_button_Logout_Title {
            get {
                return ResourceManager.GetString("Shared_Layout_button_Logout_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NICHT ANGEMELDET ähnelt.
        /// </summary>
        public static string Shared_Layout_NotLoggedInText {
            get {
                return ResourceManager.GetString("Shared_Layout_NotLoggedInText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Netzwerk Status: Verbunden ähnelt.
        /// </summary>
        public static string Shared_NetzwerkMonitorPartial_Glyphicon_Connected {
            get {
                return ResourceManager.GetString("Shared_NetzwerkMonitorPartial_Glyphicon_Connected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Netzwerk Status: Nicht verbunden ähnelt.
        /// </summary>
        public static string Shared_NetzwerkMonitorPartial_Glyphicon_Disconnected {
            get {
                return ResourceManager.GetString("Shared_NetzwerkMonitorPartial_Glyphicon_Disconnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Netzwerk Status: {0}&lt;br/&gt;Zugriffspunkt: {1}    &lt;br/&gt;    Verschlüsselung: {2} ähnelt.
        /// </summary>
        public static string Shared_NetzwerkMonitorPartial_Glyphicon_Signal {
            get {
                return ResourceManager.GetString("Shared_NetzwerkMonitorPartial_Glyphicon_Signal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Netzwerk Status: Warn ähnelt.
        /// </summary>
        public static string Shared_NetzwerkMonitorPartial_Glyphicon_Warn {
            get {
                return ResourceManager.GetString("Shared_NetzwerkMonitorPartial_Glyphicon_Warn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Netzwerk Status: Warnung ähnelt.
        /// </summary>
        public static string Shared_NetzwerkMonitorPartial_Glyphicon_Warning {
            get {
                return ResourceManager.GetString("Shared_NetzwerkMonitorPartial_Glyphicon_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es sind keine Datenquellen zum Testen der Speedtest Server verfügbar ähnelt.
        /// </summary>
        public static string Speedtest_Index_NoDataHubsAvailable_Display {
            get {
                return ResourceManager.GetString("Speedtest_Index_NoDataHubsAvailable_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speedtest ähnelt.
        /// </summary>
        public static string Speedtest_Index_Title {
            get {
                return ResourceManager.GetString("Speedtest_Index_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Starten ähnelt.
        /// </summary>
        public static string Speedtest_IndexGrid_button_start_title {
            get {
                return ResourceManager.GetString("Speedtest_IndexGrid_button_start_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stop ähnelt.
        /// </summary>
        public static string Speedtest_IndexGrid_button_stop_title {
            get {
                return ResourceManager.GetString("Speedtest_IndexGrid_button_stop_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Download ähnelt.
        /// </summary>
        public static string Speedtest_IndexGrid_Result_Download_Display {
            get {
                return ResourceManager.GetString("Speedtest_IndexGrid_Result_Download_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Upload ähnelt.
        /// </summary>
        public static string Speedtest_IndexGrid_Result_Upload_Display {
            get {
                return ResourceManager.GetString("Speedtest_IndexGrid_Result_Upload_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dateigröße ähnelt.
        /// </summary>
        public static string Speedtest_IndexGrid_SizeMB_Display {
            get {
                return ResourceManager.GetString("Speedtest_IndexGrid_SizeMB_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IP / DNS ähnelt.
        /// </summary>
        public static string SpeedtestDataHubViewModel_ConnectionUrl_Display {
            get {
                return ResourceManager.GetString("SpeedtestDataHubViewModel_ConnectionUrl_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bezeichnung ähnelt.
        /// </summary>
        public static string SpeedtestDataHubViewModel_Name_Display {
            get {
                return ResourceManager.GetString("SpeedtestDataHubViewModel_Name_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kommentar ähnelt.
        /// </summary>
        public static string StandardViewModel_Comment_Display {
            get {
                return ResourceManager.GetString("StandardViewModel_Comment_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datum der letzten Änderung ähnelt.
        /// </summary>
        public static string StandardViewModel_LastChange_Display {
            get {
                return ResourceManager.GetString("StandardViewModel_LastChange_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Letzter Änderer ähnelt.
        /// </summary>
        public static string StandardViewModel_LastModifier_Display {
            get {
                return ResourceManager.GetString("StandardViewModel_LastModifier_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle anzeigen ähnelt.
        /// </summary>
        public static string SystemCertificatesUebersichtViewModel_ShowAll_Display {
            get {
                return ResourceManager.GetString("SystemCertificatesUebersichtViewModel_ShowAll_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neu ähnelt.
        /// </summary>
        public static string SystemenvironmentVariable_Create_Title {
            get {
                return ResourceManager.GetString("SystemenvironmentVariable_Create_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Löschen ähnelt.
        /// </summary>
        public static string SystemenvironmentVariable_Delete_Title {
            get {
                return ResourceManager.GetString("SystemenvironmentVariable_Delete_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstellungen ähnelt.
        /// </summary>
        public static string SystemenvironmentVariable_Edit_Einstellungen_PanelTitle {
            get {
                return ResourceManager.GetString("SystemenvironmentVariable_Edit_Einstellungen_PanelTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeiten | Umgebungsvariablen ähnelt.
        /// </summary>
        public static string SystemenvironmentVariable_Edit_Title {
            get {
                return ResourceManager.GetString("SystemenvironmentVariable_Edit_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Umgebungsvariablen ähnelt.
        /// </summary>
        public static string SystemenvironmentVariable_Index_ViewTitle {
            get {
                return ResourceManager.GetString("SystemenvironmentVariable_Index_ViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeiten ähnelt.
        /// </summary>
        public static string SystemenvironmentVariable_IndexGrid_button_bearbeiten_title {
            get {
                return ResourceManager.GetString("SystemenvironmentVariable_IndexGrid_button_bearbeiten_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name ähnelt.
        /// </summary>
        public static string SystemenvironmentVariableViewModel_Name_Display {
            get {
                return ResourceManager.GetString("SystemenvironmentVariableViewModel_Name_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wert ähnelt.
        /// </summary>
        public static string SystemenvironmentVariableViewModel_Value_Display {
            get {
                return ResourceManager.GetString("SystemenvironmentVariableViewModel_Value_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Firmware Version ähnelt.
        /// </summary>
        public static string SystemInfoViewModel_FirmwareVersion_Display {
            get {
                return ResourceManager.GetString("SystemInfoViewModel_FirmwareVersion_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hersteller ähnelt.
        /// </summary>
        public static string SystemInfoViewModel_HerstellerInfo_Display {
            get {
                return ResourceManager.GetString("SystemInfoViewModel_HerstellerInfo_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hostname ähnelt.
        /// </summary>
        public static string SystemInfoViewModel_Hostname_Display {
            get {
                return ResourceManager.GetString("SystemInfoViewModel_Hostname_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Identity Token ähnelt.
        /// </summary>
        public static string SystemInfoViewModel_IdentityToken_Display {
            get {
                return ResourceManager.GetString("SystemInfoViewModel_IdentityToken_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lesegeräte Typ ähnelt.
        /// </summary>
        public static string SystemInfoViewModel_ReaderType_Display {
            get {
                return ResourceManager.GetString("SystemInfoViewModel_ReaderType_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Seriennummer ähnelt.
        /// </summary>
        public static string SystemInfoViewModel_SerienNummer_Display {
            get {
                return ResourceManager.GetString("SystemInfoViewModel_SerienNummer_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Images Version ähnelt.
        /// </summary>
        public static string SystemInfoViewModel_SystemImageVersion_Display {
            get {
                return ResourceManager.GetString("SystemInfoViewModel_SystemImageVersion_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abbild ähnelt.
        /// </summary>
        public static string SystemInfoViewModel_SystemImageVersionString_Display {
            get {
                return ResourceManager.GetString("SystemInfoViewModel_SystemImageVersionString_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Micro Device Type ähnelt.
        /// </summary>
        public static string SystemInfoViewModel_Typ_Display {
            get {
                return ResourceManager.GetString("SystemInfoViewModel_Typ_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle anzeigen ähnelt.
        /// </summary>
        public static string SystempatchUebersichtViewModel_ShowAll_Display {
            get {
                return ResourceManager.GetString("SystempatchUebersichtViewModel_ShowAll_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Herunterfahren ähnelt.
        /// </summary>
        public static string SystemShutdown_Index_ShutdownButton_Display {
            get {
                return ResourceManager.GetString("SystemShutdown_Index_ShutdownButton_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die System Herunterfahren ähnelt.
        /// </summary>
        public static string SystemShutdown_Index_ViewTitle {
            get {
                return ResourceManager.GetString("SystemShutdown_Index_ViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dieses Gerät wird heruntergefahren und neu gestartet. Speichern Sie all Ihre Änderungen bevor das Gerät herunter gefahren wird. ähnelt.
        /// </summary>
        public static string SystemShutdown_Index_WarningText_1 {
            get {
                return ResourceManager.GetString("SystemShutdown_Index_WarningText_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das herunterfahren des Gerätes bestätigen ähnelt.
        /// </summary>
        public static string SystemShutdown_Index_WarningText_2 {
            get {
                return ResourceManager.GetString("SystemShutdown_Index_WarningText_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Gerät wird neu gestartet. ähnelt.
        /// </summary>
        public static string SystemShutdown_Shutdown_Completed_infoText {
            get {
                return ResourceManager.GetString("SystemShutdown_Shutdown_Completed_infoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Gerät wird neu gestartet ähnelt.
        /// </summary>
        public static string SystemShutdown_Shutdown_Inprogress_infoText {
            get {
                return ResourceManager.GetString("SystemShutdown_Shutdown_Inprogress_infoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Herunterfahren ähnelt.
        /// </summary>
        public static string SystemShutdown_Shutdown_Title {
            get {
                return ResourceManager.GetString("SystemShutdown_Shutdown_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Architektur ähnelt.
        /// </summary>
        public static string SystemversionViewModel_Architecture_Display {
            get {
                return ResourceManager.GetString("SystemversionViewModel_Architecture_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Plattform ähnelt.
        /// </summary>
        public static string SystemversionViewModel_Plattform_Display {
            get {
                return ResourceManager.GetString("SystemversionViewModel_Plattform_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gerät Name ähnelt.
        /// </summary>
        public static string SystemViewModel_DeviceName_Display {
            get {
                return ResourceManager.GetString("SystemViewModel_DeviceName_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bezeichner der Endgeräte ähnelt.
        /// </summary>
        public static string SystemViewModel_DeviceNameTC_Display {
            get {
                return ResourceManager.GetString("SystemViewModel_DeviceNameTC_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Standort ähnelt.
        /// </summary>
        public static string SystemViewModel_Standort_Display {
            get {
                return ResourceManager.GetString("SystemViewModel_Standort_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Standort des Endgerätes ähnelt.
        /// </summary>
        public static string SystemViewModel_StandortTC_Display {
            get {
                return ResourceManager.GetString("SystemViewModel_StandortTC_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichern ähnelt.
        /// </summary>
        public static string SystemzeitEinstellung_btn_EditDatumZeit_Title {
            get {
                return ResourceManager.GetString("SystemzeitEinstellung_btn_EditDatumZeit_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Eingabe ist nicht korrekt ähnelt.
        /// </summary>
        public static string SystemzeitEinstellung_EditDatumZeit_FormatException_Validation {
            get {
                return ResourceManager.GetString("SystemzeitEinstellung_EditDatumZeit_FormatException_Validation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeiteinstellung ähnelt.
        /// </summary>
        public static string SystemzeitEinstellung_index_ViewTitle {
            get {
                return ResourceManager.GetString("SystemzeitEinstellung_index_ViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktuell ähnelt.
        /// </summary>
        public static string SystemzeitEinstellung_PanelTitle_Aktuell {
            get {
                return ResourceManager.GetString("SystemzeitEinstellung_PanelTitle_Aktuell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datum / Zeit ähnelt.
        /// </summary>
        public static string SystemzeitEinstellung_PanelTitle_ManuellDatumZeit {
            get {
                return ResourceManager.GetString("SystemzeitEinstellung_PanelTitle_ManuellDatumZeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NTP Zeitserver ähnelt.
        /// </summary>
        public static string SystemzeitEinstellung_PanelTitle_Zeitserver {
            get {
                return ResourceManager.GetString("SystemzeitEinstellung_PanelTitle_Zeitserver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitzone ähnelt.
        /// </summary>
        public static string SystemzeitEinstellung_PanelTitle_Zeitzone {
            get {
                return ResourceManager.GetString("SystemzeitEinstellung_PanelTitle_Zeitzone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktuelles Datum / Zeit ähnelt.
        /// </summary>
        public static string SystemzeitEinstellungViewModel_AktDateTimeInfo_Display {
            get {
                return ResourceManager.GetString("SystemzeitEinstellungViewModel_AktDateTimeInfo_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktuelle Zeitzone ähnelt.
        /// </summary>
        public static string SystemzeitEinstellungViewModel_AktTimeZoneInfo_Display {
            get {
                return ResourceManager.GetString("SystemzeitEinstellungViewModel_AktTimeZoneInfo_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktuelle Zeitserver ähnelt.
        /// </summary>
        public static string SystemzeitEinstellungViewModel_AktZeitserver_Display {
            get {
                return ResourceManager.GetString("SystemzeitEinstellungViewModel_AktZeitserver_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktuell ist Winterzeit ähnelt.
        /// </summary>
        public static string SystemzeitEinstellungViewModel_IsSommerWinterZeit_Display {
            get {
                return ResourceManager.GetString("SystemzeitEinstellungViewModel_IsSommerWinterZeit_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neues Datum ähnelt.
        /// </summary>
        public static string SystemzeitEinstellungViewModel_ManuellDatumZeit_Display {
            get {
                return ResourceManager.GetString("SystemzeitEinstellungViewModel_ManuellDatumZeit_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sommer- Winterzeitumstellung ähnelt.
        /// </summary>
        public static string SystemzeitEinstellungViewModel_SommerWinterZeitInfo_Display {
            get {
                return ResourceManager.GetString("SystemzeitEinstellungViewModel_SommerWinterZeitInfo_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Zeitzone ähnelt.
        /// </summary>
        public static string SystemzeitEinstellungViewModel_TimeZoneInfo_Display {
            get {
                return ResourceManager.GetString("SystemzeitEinstellungViewModel_TimeZoneInfo_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Uhrzeit ähnelt.
        /// </summary>
        public static string SystemzeitEinstellungViewModel_Uhrzeit_Display {
            get {
                return ResourceManager.GetString("SystemzeitEinstellungViewModel_Uhrzeit_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neuer Zeitserver ähnelt.
        /// </summary>
        public static string SystemzeitEinstellungViewModel_Zeitserver_Display {
            get {
                return ResourceManager.GetString("SystemzeitEinstellungViewModel_Zeitserver_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.b. time.hama.de ähnelt.
        /// </summary>
        public static string SystemzeitEinstellungViewModel_ZeitserverBeispiel_Display {
            get {
                return ResourceManager.GetString("SystemzeitEinstellungViewModel_ZeitserverBeispiel_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Automatische Zeiteinstellung ähnelt.
        /// </summary>
        public static string SystemzeitEinstellungViewModel_ZeitserverCheckbox_Display {
            get {
                return ResourceManager.GetString("SystemzeitEinstellungViewModel_ZeitserverCheckbox_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Endgeräte Verwaltung ähnelt.
        /// </summary>
        public static string TCEinstellung_Index_ViewTitle {
            get {
                return ResourceManager.GetString("TCEinstellung_Index_ViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzahl Busse ähnelt.
        /// </summary>
        public static string TCSystemInfoViewModel_AnzahlBusse_Display {
            get {
                return ResourceManager.GetString("TCSystemInfoViewModel_AnzahlBusse_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Berechtigungsprofil Schema ähnelt.
        /// </summary>
        public static string TCSystemInfoViewModel_BerechtigungprofilSchemaVersion_Display {
            get {
                return ResourceManager.GetString("TCSystemInfoViewModel_BerechtigungprofilSchemaVersion_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Max. Anz. Eingänge ähnelt.
        /// </summary>
        public static string TCSystemInfoViewModel_MaxAnzahlEingaenge_Display {
            get {
                return ResourceManager.GetString("TCSystemInfoViewModel_MaxAnzahlEingaenge_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Status RSA-Schlüs. übertr ähnelt.
        /// </summary>
        public static string TCSystemInfoViewModel_StatusRsa_Display {
            get {
                return ResourceManager.GetString("TCSystemInfoViewModel_StatusRsa_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktiv ähnelt.
        /// </summary>
        public static string TransponderEinstellungen_Index_Aktiv_Title {
            get {
                return ResourceManager.GetString("TransponderEinstellungen_Index_Aktiv_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Update Anzeige ähnelt.
        /// </summary>
        public static string TransponderEinstellungen_Index_btn_refresh_Title {
            get {
                return ResourceManager.GetString("TransponderEinstellungen_Index_btn_refresh_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstellungen ähnelt.
        /// </summary>
        public static string TransponderEinstellungen_Index_PanelTitl_Einstellungen {
            get {
                return ResourceManager.GetString("TransponderEinstellungen_Index_PanelTitl_Einstellungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transponder prüfen ähnelt.
        /// </summary>
        public static string TransponderEinstellungen_Index_PanelTitle_Einstellungen_Prüfen {
            get {
                return ResourceManager.GetString("TransponderEinstellungen_Index_PanelTitle_Einstellungen_Prüfen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transponder Einstellung ähnelt.
        /// </summary>
        public static string TransponderEinstellungen_Index_Title {
            get {
                return ResourceManager.GetString("TransponderEinstellungen_Index_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeichenfolge eingeben ähnelt.
        /// </summary>
        public static string TransponderEinstellungen_KodierungInput_PlaceholderCardcode {
            get {
                return ResourceManager.GetString("TransponderEinstellungen_KodierungInput_PlaceholderCardcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktiv ähnelt.
        /// </summary>
        public static string TransponderEinstellungenViewModel_IsActive_Display {
            get {
                return ResourceManager.GetString("TransponderEinstellungenViewModel_IsActive_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transponder Fallback ähnelt.
        /// </summary>
        public static string TransponderEinstellungenViewModel_IsFallback_Display {
            get {
                return ResourceManager.GetString("TransponderEinstellungenViewModel_IsFallback_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeichenfolge eingeben ähnelt.
        /// </summary>
        public static string TransponderEinstellungenViewModel_KodierungInput_Display {
            get {
                return ResourceManager.GetString("TransponderEinstellungenViewModel_KodierungInput_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeichenfolge ausgeben ähnelt.
        /// </summary>
        public static string TransponderEinstellungenViewModel_KodierungOutput_Display {
            get {
                return ResourceManager.GetString("TransponderEinstellungenViewModel_KodierungOutput_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausgelesene Daten ähnelt.
        /// </summary>
        public static string TransponderEinstellungenViewModel_TransponderKonvertierung_1_Display {
            get {
                return ResourceManager.GetString("TransponderEinstellungenViewModel_TransponderKonvertierung_1_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Formatierte Daten ähnelt.
        /// </summary>
        public static string TransponderEinstellungenViewModel_TransponderKonvertierung_2_Display {
            get {
                return ResourceManager.GetString("TransponderEinstellungenViewModel_TransponderKonvertierung_2_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mifare Sektoren ähnelt.
        /// </summary>
        public static string TransponderEinstellungenViewModel_TransponderKonvertierung_3_Display {
            get {
                return ResourceManager.GetString("TransponderEinstellungenViewModel_TransponderKonvertierung_3_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sector 1 ähnelt.
        /// </summary>
        public static string TransponderEinstellungenViewModel_TransponderKonvertierung_4_Display {
            get {
                return ResourceManager.GetString("TransponderEinstellungenViewModel_TransponderKonvertierung_4_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sector 2 ähnelt.
        /// </summary>
        public static string TransponderEinstellungenViewModel_TransponderKonvertierung_5_Display {
            get {
                return ResourceManager.GetString("TransponderEinstellungenViewModel_TransponderKonvertierung_5_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausgelesene Daten ähnelt.
        /// </summary>
        public static string TransponderEinstellungenViewModel_TransponderTypen_Display {
            get {
                return ResourceManager.GetString("TransponderEinstellungenViewModel_TransponderTypen_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dateien ähnelt.
        /// </summary>
        public static string TransponderImportViewModel_File_Display {
            get {
                return ResourceManager.GetString("TransponderImportViewModel_File_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Installieren ähnelt.
        /// </summary>
        public static string UpdateCertificates_Index_Button_Install_Display {
            get {
                return ResourceManager.GetString("UpdateCertificates_Index_Button_Install_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} Zertifikatsdateien gefunden ähnelt.
        /// </summary>
        public static string UpdateCertificates_Index_FileCount_Display {
            get {
                return ResourceManager.GetString("UpdateCertificates_Index_FileCount_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Installation der Zertifikate ist ein Fehler aufgetreten ähnelt.
        /// </summary>
        public static string UpdateCertificates_Index_Message_InstallError_Display {
            get {
                return ResourceManager.GetString("UpdateCertificates_Index_Message_InstallError_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Zertifikate wurden erfolgreich installiert ähnelt.
        /// </summary>
        public static string UpdateCertificates_Index_Message_InstallSuccess_Display {
            get {
                return ResourceManager.GetString("UpdateCertificates_Index_Message_InstallSuccess_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wurden keine Zertifikatsdateien gefunden ähnelt.
        /// </summary>
        public static string UpdateCertificates_Index_Message_NoFiles_Display {
            get {
                return ResourceManager.GetString("UpdateCertificates_Index_Message_NoFiles_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zertifikate installieren ähnelt.
        /// </summary>
        public static string UpdateCertificates_Index_PanelTitle_Ready {
            get {
                return ResourceManager.GetString("UpdateCertificates_Index_PanelTitle_Ready", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zertifikate installieren ähnelt.
        /// </summary>
        public static string UpdateCertificates_Index_ViewTitle {
            get {
                return ResourceManager.GetString("UpdateCertificates_Index_ViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wurden keine Installations-Dateien gefunden ähnelt.
        /// </summary>
        public static string UpdateSystemImage_Index_Message_NoFiles_Display {
            get {
                return ResourceManager.GetString("UpdateSystemImage_Index_Message_NoFiles_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Update des Systemabbilds ähnelt.
        /// </summary>
        public static string UpdateSystemImage_Index_PanelTitle_Ready {
            get {
                return ResourceManager.GetString("UpdateSystemImage_Index_PanelTitle_Ready", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Update des Systemabbilds ähnelt.
        /// </summary>
        public static string UpdateSystemImage_Index_ViewTitle {
            get {
                return ResourceManager.GetString("UpdateSystemImage_Index_ViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Warnung: Durch das Installieren eines Systemabbilds wird das Gerät neu gestartet. Alle ungespeicherten Daten gehen verloren. ähnelt.
        /// </summary>
        public static string UpdateSystemImage_Index_WarningText {
            get {
                return ResourceManager.GetString("UpdateSystemImage_Index_WarningText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert wird benötigt ähnelt.
        /// </summary>
        public static string ValueRequired_Error {
            get {
                return ResourceManager.GetString("ValueRequired_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beim Herunterladen der Datei ist ein Fehler aufgetreten. Bitte wenden Sie sich an den Support. ähnelt.
        /// </summary>
        public static string VpnEinstellung_DownloadFile_Error_Message {
            get {
                return ResourceManager.GetString("VpnEinstellung_DownloadFile_Error_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hochladen ähnelt.
        /// </summary>
        public static string VpnEinstellung_Index_ButtonUpload_Title {
            get {
                return ResourceManager.GetString("VpnEinstellung_Index_ButtonUpload_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VPN-Einstellung ähnelt.
        /// </summary>
        public static string VpnEinstellung_Index_ViewTitle {
            get {
                return ResourceManager.GetString("VpnEinstellung_Index_ViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktivieren ähnelt.
        /// </summary>
        public static string VpnEinstellung_IndexGrid_ButtonActivate_Title {
            get {
                return ResourceManager.GetString("VpnEinstellung_IndexGrid_ButtonActivate_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Deaktivieren ähnelt.
        /// </summary>
        public static string VpnEinstellung_IndexGrid_ButtonDeactivate_Title {
            get {
                return ResourceManager.GetString("VpnEinstellung_IndexGrid_ButtonDeactivate_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die aktiv ähnelt.
        /// </summary>
        public static string VpnEinstellung_IndexGrid_IsActive_Title {
            get {
                return ResourceManager.GetString("VpnEinstellung_IndexGrid_IsActive_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchsuchen... Datei auswählen ähnelt.
        /// </summary>
        public static string VpnEinstellung_IndexUploadFile_FileChoose_Desc {
            get {
                return ResourceManager.GetString("VpnEinstellung_IndexUploadFile_FileChoose_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VPN-Konfigurationsdateien können verschiedene Zertifikatsdateien enthalten oder auch separat zur Verfügung gestellt werden. Sollten über die VPN-Konfigurationsdatei keine Zertifikate geliefert werden, können diese auf der Seite &lt;b&gt;Zertifikate Installieren&lt;/b&gt; hinterlegt werden. ähnelt.
        /// </summary>
        public static string VpnEinstellung_IndexUploadFile_ModalInfoText {
            get {
                return ResourceManager.GetString("VpnEinstellung_IndexUploadFile_ModalInfoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vpn-Konfigurationsdatei hinzufügen ähnelt.
        /// </summary>
        public static string VpnEinstellung_IndexUploadFile_PanelTitle_Upload {
            get {
                return ResourceManager.GetString("VpnEinstellung_IndexUploadFile_PanelTitle_Upload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VPN-Datei hochladen ähnelt.
        /// </summary>
        public static string VpnEinstellung_IndexUploadFile_ViewTitle {
            get {
                return ResourceManager.GetString("VpnEinstellung_IndexUploadFile_ViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei ähnelt.
        /// </summary>
        public static string VpnEinstellungFileUploadViewModel_Datei_Display {
            get {
                return ResourceManager.GetString("VpnEinstellungFileUploadViewModel_Datei_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dateiname ähnelt.
        /// </summary>
        public static string VpnEinstellungFileViewModel_FileName_Display {
            get {
                return ResourceManager.GetString("VpnEinstellungFileViewModel_FileName_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktiv ähnelt.
        /// </summary>
        public static string VpnEinstellungFileViewModel_IsActive_Display {
            get {
                return ResourceManager.GetString("VpnEinstellungFileViewModel_IsActive_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auto-Neustart ähnelt.
        /// </summary>
        public static string WebAppText_Reboot_Index_AutoReboot_PanelTitle {
            get {
                return ResourceManager.GetString("WebAppText_Reboot_Index_AutoReboot_PanelTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zugriffspunkt ähnelt.
        /// </summary>
        public static string WirelessLanAdapterConnectionViewModel_AccesspointMacAddress_Display {
            get {
                return ResourceManager.GetString("WirelessLanAdapterConnectionViewModel_AccesspointMacAddress_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Funkverbindungsqualität ähnelt.
        /// </summary>
        public static string WirelessLanAdapterConnectionViewModel_ConnectionQuality_Display {
            get {
                return ResourceManager.GetString("WirelessLanAdapterConnectionViewModel_ConnectionQuality_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verbindung ähnelt.
        /// </summary>
        public static string WirelessLanAdapterConnectionViewModel_ConnectionState_Display {
            get {
                return ResourceManager.GetString("WirelessLanAdapterConnectionViewModel_ConnectionState_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Frequenz ähnelt.
        /// </summary>
        public static string WirelessLanAdapterConnectionViewModel_Frequency_Display {
            get {
                return ResourceManager.GetString("WirelessLanAdapterConnectionViewModel_Frequency_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gruppenverschlüsselung ähnelt.
        /// </summary>
        public static string WirelessLanAdapterConnectionViewModel_GroupCcipher_Display {
            get {
                return ResourceManager.GetString("WirelessLanAdapterConnectionViewModel_GroupCcipher_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IP-Adresse ähnelt.
        /// </summary>
        public static string WirelessLanAdapterConnectionViewModel_IpAddress_Display {
            get {
                return ResourceManager.GetString("WirelessLanAdapterConnectionViewModel_IpAddress_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schlüssel Management ähnelt.
        /// </summary>
        public static string WirelessLanAdapterConnectionViewModel_KeyManagement_Display {
            get {
                return ResourceManager.GetString("WirelessLanAdapterConnectionViewModel_KeyManagement_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Betriebsmodus ähnelt.
        /// </summary>
        public static string WirelessLanAdapterConnectionViewModel_OperationMode_Display {
            get {
                return ResourceManager.GetString("WirelessLanAdapterConnectionViewModel_OperationMode_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Paarweise Verschlüsselung ähnelt.
        /// </summary>
        public static string WirelessLanAdapterConnectionViewModel_PairwiseCipher_Display {
            get {
                return ResourceManager.GetString("WirelessLanAdapterConnectionViewModel_PairwiseCipher_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Empfangsrate ähnelt.
        /// </summary>
        public static string WirelessLanAdapterConnectionViewModel_ReceiveBitrate_Display {
            get {
                return ResourceManager.GetString("WirelessLanAdapterConnectionViewModel_ReceiveBitrate_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sendungsrate ähnelt.
        /// </summary>
        public static string WirelessLanAdapterConnectionViewModel_SendBitrate_Display {
            get {
                return ResourceManager.GetString("WirelessLanAdapterConnectionViewModel_SendBitrate_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Signalstärke ähnelt.
        /// </summary>
        public static string WirelessLanAdapterConnectionViewModel_SignalStrength_Display {
            get {
                return ResourceManager.GetString("WirelessLanAdapterConnectionViewModel_SignalStrength_Display", resourceCulture);
            }
        }
    }
}
