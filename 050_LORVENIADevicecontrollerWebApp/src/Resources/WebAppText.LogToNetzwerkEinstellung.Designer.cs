namespace LORVENIA.Devicecontroller.WebApp.Resources {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    public partial class WebAppText {
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die auch &quot;Eintrag hinzufügen&quot; ähnelt.
        /// </summary>
        public static string Log_Index_ClearAllLogContainersConfirmMessage {
            get {
                return ResourceManager.GetString("Log_Index_ClearAllLogContainersConfirmMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Logs ähnelt.
        /// </summary>
        public static string Log_Index_Title {
            get {
                return ResourceManager.GetString("Log_Index_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Anmeldename ähnelt.
        /// </summary>
        public static string LoginViewModel_LoginName_Display {
            get {
                return ResourceManager.GetString("LoginViewModel_LoginName_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Passwort ähnelt.
        /// </summary>
        public static string LoginViewModel_Password_Display {
            get {
                return ResourceManager.GetString("LoginViewModel_Password_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Datum ähnelt.
        /// </summary>
        public static string LogViewModel_DateFilter_Display {
            get {
                return ResourceManager.GetString("LogViewModel_DateFilter_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Log-Datei ähnelt.
        /// </summary>
        public static string LogViewModel_LogfileFilter_Display {
            get {
                return ResourceManager.GetString("LogViewModel_LogfileFilter_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Logs (Filter) ähnelt.
        /// </summary>
        public static string LogViewModel_Logfiles_PanelTitle {
            get {
                return ResourceManager.GetString("LogViewModel_Logfiles_PanelTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Daten werden geladen… ähnelt.
        /// </summary>
        public static string LogViewModel_Loggingchart_LoadingMessage {
            get {
                return ResourceManager.GetString("LogViewModel_Loggingchart_LoadingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Logs (Auswertung) ähnelt.
        /// </summary>
        public static string LogViewModel_Loggingchart_PanelTitle {
            get {
                return ResourceManager.GetString("LogViewModel_Loggingchart_PanelTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Log-Level ähnelt.
        /// </summary>
        public static string LogViewModel_LogLevelFilter_Display {
            get {
                return ResourceManager.GetString("LogViewModel_LogLevelFilter_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Der Vorgang konnte nicht ausgeführt werden! ähnelt.
        /// </summary>
        public static string MemoryDump_Create_Error {
            get {
                return ResourceManager.GetString("MemoryDump_Create_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die MemoryDump erstellen ähnelt.
        /// </summary>
        public static string MemoryDump_Index_Button_Create {
            get {
                return ResourceManager.GetString("MemoryDump_Index_Button_Create", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Schließen ähnelt.
        /// </summary>
        public static string MemoryDump_Index_DialogClose_Button {
            get {
                return ResourceManager.GetString("MemoryDump_Index_DialogClose_Button", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die MemoryDump wird erstellt ähnelt.
        /// </summary>
        public static string MemoryDump_Index_DialogInProgress_Message {
            get {
                return ResourceManager.GetString("MemoryDump_Index_DialogInProgress_Message", resourceCulture);
            }
        }
        
        public static string MemoryDump_Index_DialogInProgress_Title {
            get {
                return ResourceManager.GetString("MemoryDump_Index_DialogInProgress_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die In der zentralen Ablage sind die MemoryDump Dateien eingestellt. ähnelt.
        /// </summary>
        public static string MemoryDump_Index_DialogResultSuccess_Message {
            get {
                return ResourceManager.GetString("MemoryDump_Index_DialogResultSuccess_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die MemoryDump an Zentrale Ablage ähnelt.
        /// </summary>
        public static string MemoryDump_Index_DialogSend_Title {
            get {
                return ResourceManager.GetString("MemoryDump_Index_DialogSend_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die MemoryDump Dateien ähnelt.
        /// </summary>
        public static string MemoryDump_Index_Files_PanelTitle {
            get {
                return ResourceManager.GetString("MemoryDump_Index_Files_PanelTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die MemoryDump freischalten ähnelt.
        /// </summary>
        public static string MemoryDump_Index_PanelSecretDisplayTitel {
            get {
                return ResourceManager.GetString("MemoryDump_Index_PanelSecretDisplayTitel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die MemoryDump ähnelt.
        /// </summary>
        public static string MemoryDump_Index_ViewTitle {
            get {
                return ResourceManager.GetString("MemoryDump_Index_ViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Achtung dieser Vorgang lastet den Prozess stark aus. Bitte nur in Absprache mit dem Support ausführen! ähnelt.
        /// </summary>
        public static string MemoryDump_Index_Warn_Message {
            get {
                return ResourceManager.GetString("MemoryDump_Index_Warn_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Download läuft ähnelt.
        /// </summary>
        public static string MemoryDump_IndexGrid_DialogDownload_Title {
            get {
                return ResourceManager.GetString("MemoryDump_IndexGrid_DialogDownload_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Schließen ähnelt.
        /// </summary>
        public static string MemoryDump_IndexGrid_DialogDownloadClose_Button {
            get {
                return ResourceManager.GetString("MemoryDump_IndexGrid_DialogDownloadClose_Button", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Die Datei wird vom Server geschickt. Bitte haben Sie einen Moment Geduld ähnelt.
        /// </summary>
        public static string MemoryDump_IndexGrid_DialogDownloadInProgress_Message {
            get {
                return ResourceManager.GetString("MemoryDump_IndexGrid_DialogDownloadInProgress_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Zeit ähnelt.
        /// </summary>
        public static string MemoryDumpFileViewModel_FileLastWriteTime_Display {
            get {
                return ResourceManager.GetString("MemoryDumpFileViewModel_FileLastWriteTime_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Größe ähnelt.
        /// </summary>
        public static string MemoryDumpFileViewModel_FileLength_Display {
            get {
                return ResourceManager.GetString("MemoryDumpFileViewModel_FileLength_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Größe in KB ähnelt.
        /// </summary>
        public static string MemoryDumpFileViewModel_FileLengthKb_Display {
            get {
                return ResourceManager.GetString("MemoryDumpFileViewModel_FileLengthKb_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Datei ähnelt.
        /// </summary>
        public static string MemoryDumpFileViewModel_FileName_Display {
            get {
                return ResourceManager.GetString("MemoryDumpFileViewModel_FileName_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die MemoryDump freischalten? ähnelt.
        /// </summary>
        public static string MemoryDumpUebersichtViewModel_IsAllowedSecret_Display {
            get {
                return ResourceManager.GetString("MemoryDumpUebersichtViewModel_IsAllowedSecret_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Allgemein ähnelt.
        /// </summary>
        public static string Menue_Einstellungen_Allgemein_Title {
            get {
                return ResourceManager.GetString("Menue_Einstellungen_Allgemein_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Zeiterfassung ähnelt.
        /// </summary>
        public static string Menue_Einstellungen_Zeiterfassung_Title {
            get {
                return ResourceManager.GetString("Menue_Einstellungen_Zeiterfassung_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Zeiterfassung Hardware ähnelt.
        /// </summary>
        public static string Menue_Einstellungen_ZeiterfassungHardware_Title {
            get {
                return ResourceManager.GetString("Menue_Einstellungen_ZeiterfassungHardware_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Zutrittskontrolle ähnelt.
        /// </summary>
        public static string Menue_Einstellungen_Zutrittskontrolle_Title {
            get {
                return ResourceManager.GetString("Menue_Einstellungen_Zutrittskontrolle_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Ereignis Log ähnelt.
        /// </summary>
        public static string Menue_EreignisLog_Index_Title {
            get {
                return ResourceManager.GetString("Menue_EreignisLog_Index_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Sync Log ähnelt.
        /// </summary>
        public static string Menue_EreignisLog_IndexSync_Title {
            get {
                return ResourceManager.GetString("Menue_EreignisLog_IndexSync_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Übernehmen ähnelt.
        /// </summary>
        public static string Mobilfunk_EditKonfiguration_btn_uebernehmen {
            get {
                return ResourceManager.GetString("Mobilfunk_EditKonfiguration_btn_uebernehmen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Prüfintervall in Sekunden a0 5Bis a01000 5D ähnelt.
        /// </summary>
        public static string Mobilfunk_EditKonfiguration_CheckConnectionSeconds_InfoText {
            get {
                return ResourceManager.GetString("Mobilfunk_EditKonfiguration_CheckConnectionSeconds_InfoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die DNS Server a0 5Bestellen Sie bitte einen Sonderservice oder nutzen Sie eine freie Variante ddg-: a0 5Bhttps:www.digitalcourage.dedigitalcourage-nameserver a0 5D ähnelt.
        /// </summary>
        public static string Mobilfunk_EditKonfiguration_DnsServer_InfoText {
            get {
                return ResourceManager.GetString("Mobilfunk_EditKonfiguration_DnsServer_InfoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Fehlerzählung für RPLMN MCC MNC a0 5Bwird dieser Wert überschritten dann RPLMN zurücksetzen a0 5D ähnelt.
        /// </summary>
        public static string Mobilfunk_EditKonfiguration_NetworkCodeErrorCount_InfoText {
            get {
                return ResourceManager.GetString("Mobilfunk_EditKonfiguration_NetworkCodeErrorCount_InfoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Verbindung ähnelt.
        /// </summary>
        public static string Mobilfunk_EditKonfiguration_PanelConnectionTitle {
            get {
                return ResourceManager.GetString("Mobilfunk_EditKonfiguration_PanelConnectionTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Log ähnelt.
        /// </summary>
        public static string Mobilfunk_EditKonfiguration_PanelLogTitle {
            get {
                return ResourceManager.GetString("Mobilfunk_EditKonfiguration_PanelLogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Konfiguration ähnelt.
        /// </summary>
        public static string Mobilfunk_EditKonfiguration_PanelTitle {
            get {
                return ResourceManager.GetString("Mobilfunk_EditKonfiguration_PanelTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die DNS-Server ähnelt.
        /// </summary>
        public static string Mobilfunk_EditKonfiguration_PlaceholderDnsServer {
            get {
                return ResourceManager.GetString("Mobilfunk_EditKonfiguration_PlaceholderDnsServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Mobilfunk ähnelt.
        /// </summary>
        public static string Mobilfunk_EditKonfiguration_ViewTitle {
            get {
                return ResourceManager.GetString("Mobilfunk_EditKonfiguration_ViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Mobilfunk Information (Detail) ähnelt.
        /// </summary>
        public static string Mobilfunk_GetConnectionInformation_ViewTitle {
            get {
                return ResourceManager.GetString("Mobilfunk_GetConnectionInformation_ViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Verbindung ähnelt.
        /// </summary>
        public static string Mobilfunk_Index_ConnectionInfoPanelTitle {
            get {
                return ResourceManager.GetString("Mobilfunk_Index_ConnectionInfoPanelTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Die Mobilfunkkomponente steht nicht zur Verfügung! ähnelt.
        /// </summary>
        public static string Mobilfunk_Index_HardwareNotAvailable_Display {
            get {
                return ResourceManager.GetString("Mobilfunk_Index_HardwareNotAvailable_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Konfiguration ähnelt.
        /// </summary>
        public static string Mobilfunk_Index_KonfigurationPanelTitle {
            get {
                return ResourceManager.GetString("Mobilfunk_Index_KonfigurationPanelTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Starten ähnelt.
        /// </summary>
        public static string Mobilfunk_Index_ModalDialog_ButtonStartScan {
            get {
                return ResourceManager.GetString("Mobilfunk_Index_ModalDialog_ButtonStartScan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die RSSI Wert ermitteln ähnelt.
        /// </summary>
        public static string Mobilfunk_Index_ModalDialog_ButtonStartScan_Title {
            get {
                return ResourceManager.GetString("Mobilfunk_Index_ModalDialog_ButtonStartScan_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Stoppen ähnelt.
        /// </summary>
        public static string Mobilfunk_Index_ModalDialog_ButtonStopScan {
            get {
                return ResourceManager.GetString("Mobilfunk_Index_ModalDialog_ButtonStopScan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Abbruch ähnelt.
        /// </summary>
        public static string Mobilfunk_Index_ModalDialog_ButtonStopScan_Title {
            get {
                return ResourceManager.GetString("Mobilfunk_Index_ModalDialog_ButtonStopScan_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Advanced Message ähnelt.
        /// </summary>
        public static string Mobilfunk_Index_ModalDialog_ConnectionMessage_Display {
            get {
                return ResourceManager.GetString("Mobilfunk_Index_ModalDialog_ConnectionMessage_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Basic Verbindungsgüte ähnelt.
        /// </summary>
        public static string Mobilfunk_Index_ModalDialog_ConnectionQuality_Display {
            get {
                return ResourceManager.GetString("Mobilfunk_Index_ModalDialog_ConnectionQuality_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Basic Verbindungsstatus ähnelt.
        /// </summary>
        public static string Mobilfunk_Index_ModalDialog_ConnectionState_Display {
            get {
                return ResourceManager.GetString("Mobilfunk_Index_ModalDialog_ConnectionState_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Basic Fehlercode ähnelt.
        /// </summary>
        public static string Mobilfunk_Index_ModalDialog_ErrorCode_Display {
            get {
                return ResourceManager.GetString("Mobilfunk_Index_ModalDialog_ErrorCode_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Bitte haben Sie einen Moment Geduld! ähnelt.
        /// </summary>
        public static string Mobilfunk_Index_ModalDialog_Info_Text {
            get {
                return ResourceManager.GetString("Mobilfunk_Index_ModalDialog_Info_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die RSSI Wert ähnelt.
        /// </summary>
        public static string Mobilfunk_Index_ModalDialog_RssiScan_Title {
            get {
                return ResourceManager.GetString("Mobilfunk_Index_ModalDialog_RssiScan_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Der Vorgang läuft grade! ähnelt.
        /// </summary>
        public static string Mobilfunk_Index_ModalDialog_ScanInProgress_Title {
            get {
                return ResourceManager.GetString("Mobilfunk_Index_ModalDialog_ScanInProgress_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Scan ähnelt.
        /// </summary>
        public static string Mobilfunk_Index_ScanPanelTitle {
            get {
                return ResourceManager.GetString("Mobilfunk_Index_ScanPanelTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Mobilfunk ähnelt.
        /// </summary>
        public static string Mobilfunk_Index_ViewTitle {
            get {
                return ResourceManager.GetString("Mobilfunk_Index_ViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Extrakt ähnelt.
        /// </summary>
        public static string Mobilfunk_IndexConnectionInformation_PanelDetailsTitle {
            get {
                return ResourceManager.GetString("Mobilfunk_IndexConnectionInformation_PanelDetailsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Details ähnelt.
        /// </summary>
        public static string Mobilfunk_IndexConnectionInformation_PanelExtendedTitle {
            get {
                return ResourceManager.GetString("Mobilfunk_IndexConnectionInformation_PanelExtendedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die SIM Karte ähnelt.
        /// </summary>
        public static string Mobilfunk_IndexConnectionInformation_PanelSimTitle {
            get {
                return ResourceManager.GetString("Mobilfunk_IndexConnectionInformation_PanelSimTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Mobilfunk Verbindung ähnelt.
        /// </summary>
        public static string Mobilfunk_IndexConnectionInformation_ViewTitle {
            get {
                return ResourceManager.GetString("Mobilfunk_IndexConnectionInformation_ViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die glyphicon-signal ähnelt.
        /// </summary>
        public static string Mobilfunk_RssiInformationPartial_Glyphicon_Connected {
            get {
                return ResourceManager.GetString("Mobilfunk_RssiInformationPartial_Glyphicon_Connected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die glyphicon-ok-circle ähnelt.
        /// </summary>
        public static string Mobilfunk_RssiInformationPartial_IsInternetAvailable_Glyphicon_Connected {
            get {
                return ResourceManager.GetString("Mobilfunk_RssiInformationPartial-IsInternetAvailable_Glyphicon_Connected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die glyphicon-alert ähnelt.
        /// </summary>
        public static string Mobilfunk_RssiInformationPartial_IsInternetAvailable_Glyphicon_Warn {
            get {
                return ResourceManager.GetString("Mobilfunk_RssiInformationPartial_IsInternetAvailable_Glyphicon_Warn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Kommunikationsstandard ähnelt.
        /// </summary>
        public static string MobilfunkConnectionInformationViewModel_ConnectionBandAcT_Display {
            get {
                return ResourceManager.GetString("MobilfunkConnectionInformationViewModel_ConnectionBandAcT_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Cell ähnelt.
        /// </summary>
        public static string MobilfunkConnectionInformationViewModel_ConnectionCell_Display {
            get {
                return ResourceManager.GetString("MobilfunkConnectionInformationViewModel_ConnectionCell_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Land ähnelt.
        /// </summary>
        public static string MobilfunkConnectionInformationViewModel_Country_Display {
            get {
                return ResourceManager.GetString("MobilfunkConnectionInformationViewModel_Country_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Standort ähnelt.
        /// </summary>
        public static string MobilfunkConnectionInformationViewModel_CountryNetworkDescription_Display {
            get {
                return ResourceManager.GetString("MobilfunkConnectionInformationViewModel_CountryNetworkDescription_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Provider ähnelt.
        /// </summary>
        public static string MobilfunkConnectionInformationViewModel_Network_Display {
            get {
                return ResourceManager.GetString("MobilfunkConnectionInformationViewModel_Network_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Netzwerkstatus ähnelt.
        /// </summary>
        public static string MobilfunkConnectionInformationViewModel_NetworkState_Display {
            get {
                return ResourceManager.GetString("MobilfunkConnectionInformationViewModel_NetworkState_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Roaming ähnelt.
        /// </summary>
        public static string MobilfunkConnectionInformationViewModel_NetworkStateIsRoaming_Display {
            get {
                return ResourceManager.GetString("MobilfunkConnectionInformationViewModel_NetworkStateIsRoaming_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Öffentliche IP-Adresse ähnelt.
        /// </summary>
        public static string MobilfunkConnectionInformationViewModel_PublicIp_Display {
            get {
                return ResourceManager.GetString("MobilfunkConnectionInformationViewModel_PublicIp_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Status ähnelt.
        /// </summary>
        public static string MobilfunkInformationViewModel_ConnectionState_Display {
            get {
                return ResourceManager.GetString("MobilfunkInformationViewModel_ConnectionState_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Fehlercode ähnelt.
        /// </summary>
        public static string MobilfunkInformationViewModel_ErrorCode_Display {
            get {
                return ResourceManager.GetString("MobilfunkInformationViewModel_ErrorCode_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Nachricht ähnelt.
        /// </summary>
        public static string MobilfunkInformationViewModel_Message_Display {
            get {
                return ResourceManager.GetString("MobilfunkInformationViewModel_Message_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Prüfintervall (Netzwerk) ähnelt.
        /// </summary>
        public static string MobilfunkKonfigurationViewModel_CheckConnectionSeconds_Display {
            get {
                return ResourceManager.GetString("MobilfunkKonfigurationViewModel_CheckConnectionSeconds_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die automatisch ähnelt.
        /// </summary>
        public static string MobilfunkKonfigurationViewModel_ConnectionMode_Auto_Display {
            get {
                return ResourceManager.GetString("MobilfunkKonfigurationViewModel_ConnectionMode_Auto_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Verbindungsaufbau ähnelt.
        /// </summary>
        public static string MobilfunkKonfigurationViewModel_ConnectionMode_Display {
            get {
                return ResourceManager.GetString("MobilfunkKonfigurationViewModel_ConnectionMode_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die manuell ähnelt.
        /// </summary>
        public static string MobilfunkKonfigurationViewModel_ConnectionMode_Manual_Display {
            get {
                return ResourceManager.GetString("MobilfunkKonfigurationViewModel_ConnectionMode_Manual_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die halbautomatisch ähnelt.
        /// </summary>
        public static string MobilfunkKonfigurationViewModel_ConnectionMode_SemiAuto_Display {
            get {
                return ResourceManager.GetString("MobilfunkKonfigurationViewModel_ConnectionMode_SemiAuto_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die DNS-Server ähnelt.
        /// </summary>
        public static string MobilfunkKonfigurationViewModel_DnsServer_Display {
            get {
                return ResourceManager.GetString("MobilfunkKonfigurationViewModel_DnsServer_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Bitte geben Sie einen Wert zwischen 5s und 3600s (1h) ein ähnelt.
        /// </summary>
        public static string MobilfunkKonfigurationViewModel_Error_Range_CheckConnectionSeconds {
            get {
                return ResourceManager.GetString("MobilfunkKonfigurationViewModel_Error_Range_CheckConnectionSeconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Bitte geben Sie einen Wert zwischen 3 und 20 Fehlern ein ähnelt.
        /// </summary>
        public static string MobilfunkKonfigurationViewModel_Error_Range_NetworkCodeErrorCount {
            get {
                return ResourceManager.GetString("MobilfunkKonfigurationViewModel_Error_Range_NetworkCodeErrorCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Automatisch: a0 5BDer Provider wird selbstständig vom Mobilfunkmodul ausgewählt.a0 5D ähnelt.
        /// </summary>
        public static string MobilfunkKonfigurationViewModel_Index_ConnectionMode_Auto_InfoText {
            get {
                return ResourceManager.GetString("MobilfunkKonfigurationViewModel_Index_ConnectionMode_Auto_InfoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Manuell: a0 5BDer Provider muss manuell vorgegeben werden.a0 5D ähnelt.
        /// </summary>
        public static string MobilfunkKonfigurationViewModel_Index_ConnectionMode_Manual_InfoText {
            get {
                return ResourceManager.GetString("MobilfunkKonfigurationViewModel_Index_ConnectionMode_Manual_InfoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Halbautomatisch: a0 5BDer zuletzt erfolgreich verbundende Provider wird gespeichert und es wird immer zu diesem verbunden.Gelingt die Verbindung nicht wird automatisch nach einem neuen Provider gesucht.a0 5D ähnelt.
        /// </summary>
        public static string MobilfunkKonfigurationViewModel_Index_ConnectionMode_SemiAuto_InfoText {
            get {
                return ResourceManager.GetString("MobilfunkKonfigurationViewModel_Index_ConnectionMode_SemiAuto_InfoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Mobilfunkverbindung (Aktiv) ähnelt.
        /// </summary>
        public static string MobilfunkKonfigurationViewModel_IsEnabled_Display {
            get {
                return ResourceManager.GetString("MobilfunkKonfigurationViewModel_IsEnabled_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Fehlerzählung für RPLMN MCC MNC ähnelt.
        /// </summary>
        public static string MobilfunkKonfigurationViewModel_NetworkCodeErrorCount_Display {
            get {
                return ResourceManager.GetString("MobilfunkKonfigurationViewModel_NetworkCodeErrorCount_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Netzbetreiber ähnelt.
        /// </summary>
        public static string MobilfunkKonfigurationViewModel_RefIdMobilfunkMccMnc_Display {
            get {
                return ResourceManager.GetString("MobilfunkKonfigurationViewModel_RefIdMobilfunkMccMnc_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Verbindungsgüte ähnelt.
        /// </summary>
        public static string MobilfunkRssiInformationViewModel_ConnectionQuality_Display {
            get {
                return ResourceManager.GetString("MobilfunkRssiInformationViewModel_ConnectionQuality_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Internetverbindung ähnelt.
        /// </summary>
        public static string MobilfunkRssiInformationViewModel_IsInternetAvailable_Display {
            get {
                return ResourceManager.GetString("MobilfunkRssiInformationViewModel_IsInternetAvailable_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die IMEI ähnelt.
        /// </summary>
        public static string MobilfunkSimCardInformationViewModel_SimImei_Display {
            get {
                return ResourceManager.GetString("MobilfunkSimCardInformationViewModel_SimImei_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Seriennummer ähnelt.
        /// </summary>
        public static string MobilfunkSimCardInformationViewModel_SimSerialnumber_Display {
            get {
                return ResourceManager.GetString("MobilfunkSimCardInformationViewModel_SimSerialnumber_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Status ähnelt.
        /// </summary>
        public static string MobilfunkSimCardInformationViewModel_SimState_Display {
            get {
                return ResourceManager.GetString("MobilfunkSimCardInformationViewModel_SimState_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Erstellen ähnelt.
        /// </summary>
        public static string Nameserver_Create_Title {
            get {
                return ResourceManager.GetString("Nameserver_Create_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Löschen ähnelt.
        /// </summary>
        public static string Nameserver_Delete_Title {
            get {
                return ResourceManager.GetString("Nameserver_Delete_Title", resourceCulture);
            }
        }
        
        public static string Nameserver_Edit_Einstellungen_PanelTitle {
            get {
                return ResourceManager.GetString("Nameserver_Edit_Einstellungen_PanelTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die DNS-Server bearbeiten ähnelt.
        /// </summary>
        public static string Nameserver_Edit_Title {
            get {
                return ResourceManager.GetString("Nameserver_Edit_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die DNS Server ähnelt.
        /// </summary>
        public static string Nameserver_Index_ViewTitle {
            get {
                return ResourceManager.GetString("Nameserver_Index_ViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Bearbeiten ähnelt.
        /// </summary>
        public static string Nameserver_IndexGrid_button_bearbeiten_title {
            get {
                return ResourceManager.GetString("Nameserver_IndexGrid_button_bearbeiten_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Beschreibung ähnelt.
        /// </summary>
        public static string NameserverViewModel_Description_Display {
            get {
                return ResourceManager.GetString("NameserverViewModel_Description_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Nameserver ähnelt.
        /// </summary>
        public static string NameserverViewModel_NameServer_Display {
            get {
                return ResourceManager.GetString("NameserverViewModel_NameServer_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Reihenfolge ähnelt.
        /// </summary>
        public static string NameserverViewModel_Position_Display {
            get {
                return ResourceManager.GetString("NameserverViewModel_Position_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Verfügbar ähnelt.
        /// </summary>
        public static string NetworkMonitorViewModel_IsConnected_title {
            get {
                return ResourceManager.GetString("NetworkMonitorViewModel_IsConnected_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Informationen zur Netzwerkkarte ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Edit_Adapter_PanelTitle {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Edit_Adapter_PanelTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Einstellungen ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Edit_Einstellungen_PanelTitle {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Edit_Einstellungen_PanelTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Erweitert ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Edit_Extended_PanelTitle {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Edit_Extended_PanelTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Netzwerk bearbeiten ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Edit_Title {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Edit_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Wlan ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Edit_WLan_PanelTitle {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Edit_WLan_PanelTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Die Netzwerkkonfiguration konnte nicht übernommen werden ähnelt.
        /// </summary>
        public static string Netzwerkeinstellung_ErrorMsg_EditSettingsFailed {
            get {
                return ResourceManager.GetString("Netzwerkeinstellung_ErrorMsg_EditSettingsFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Übernehmen ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_index_btn_uebernehmen {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_index_btn_uebernehmen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Teste Lokale Netzwerk ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_index_btn_weiter {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_index_btn_weiter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Starten ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Index_ModalDialog_ButtonStartScan {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Index_ModalDialog_ButtonStartScan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die RSSI Wert ermitteln ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Index_ModalDialog_ButtonStartScan_Title {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Index_ModalDialog_ButtonStartScan_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Stoppen ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Index_ModalDialog_ButtonStopScan {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Index_ModalDialog_ButtonStopScan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Abbruch ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Index_ModalDialog_ButtonStopScan_Title {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Index_ModalDialog_ButtonStopScan_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Es wurde kein W-Lan gefunden ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Index_ModalDialog_NoWlanFound {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Index_ModalDialog_NoWlanFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die W-Lan Scan ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Index_ModalDialog_WlanScan_Title {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Index_ModalDialog_WlanScan_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Einstellungen ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Index_PanelTitle {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Index_PanelTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die DNS-Server ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Index_PlaceholderDnsServer {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Index_PlaceholderDnsServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Gateway ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Index_PlaceholderGateway {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Index_PlaceholderGateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die IP-Adresse ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Index_PlaceholderIpAdresse {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Index_PlaceholderIpAdresse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Netzmaske ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Index_PlaceholderNetzmaske {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Index_PlaceholderNetzmaske", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die SSID ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Index_PlaceholderSsid {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Index_PlaceholderSsid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Bitte geben Sie das Passwort für Ihr Wlan-Netzwerk ein, wenn es nicht leer sein darf ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Index_SaveError_WLanPassword {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Index_SaveError_WLanPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Ethernet ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Index_TabTitle_eth {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Index_TabTitle_eth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Mobile ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Index_TabTitle_Mobile {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Index_TabTitle_Mobile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Vpn ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Index_TabTitle_Vpn {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Index_TabTitle_Vpn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Wlan ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Index_TabTitle_wLan {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Index_TabTitle_wLan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Netzwerk ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Index_ViewTitle {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Index_ViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Warnung a0 5BÄnderungen der Einstellungen des aktiven W-Lans können die Verbindung des Browsers kappen! Daher ist ein Konfirmationsdialog vorgeschaltet ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Index_WarnTextIfWlanIsActive {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Index_WarnTextIfWlanIsActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Bearbeiten ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_IndexGrid_button_bearbeiten_title {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_IndexGrid_button_bearbeiten_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die glyphicon-transfer ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_IndexGrid_button_getConnectionState_glyphicon {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_IndexGrid_button_getConnectionState_glyphicon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Verbindungsstatus ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_IndexGrid_button_getConnectionState_title {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_IndexGrid_button_getConnectionState_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Stoppen ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_IndexGrid_ModalDialog_ButtonStopGetConnectionState {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_IndexGrid_ModalDialog_ButtonStopGetConnectionState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Verbindungsstatus ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_IndexGrid_ModalDialog_GetConnectionState_Title {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_IndexGrid_ModalDialog_GetConnectionState_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Leider konnten keine Verbindungsdaten gefunden werden! ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_IndexGrid_ModalDialog_NoConnectionState {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_IndexGrid_ModalDialog_NoConnectionState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Verbindungsübersicht ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_IndexGrid_ModalDialog_PanelConnectionState_Title {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_IndexGrid_ModalDialog_PanelConnectionState_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Verbindungsstatusdetails ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_IndexGrid_ModalDialog_PanelConnectionStateDetails_Title {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_IndexGrid_ModalDialog_PanelConnectionStateDetails_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Neustart in {0} s… ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_refreshTime {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_refreshTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Netzwerkkonfiguration wird auf dhcp umgestellt. die ip-adresse kann sich ändern! ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Restart_Network_dhcp_refreshText {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Restart_Network_dhcp_refreshText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Warnung ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Restart_Network_dhcp_Title {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Restart_Network_dhcp_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Netzwerkkonfiguration wird übernommen, ip-adresse neu lädt in ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Restart_Network_static_infoText {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Restart_Network_static_infoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Falls die Seite nicht neu lädt klicken sie auf den Link ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Restart_Network_static_linkText {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Restart_Network_static_linkText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Übernahme der Konfiguration … ähnelt.
        /// </summary>
        public static string NetzwerkEinstellung_Restart_Network_static_refreshText {
            get {
                return ResourceManager.GetString("NetzwerkEinstellung_Restart_Network_static_refreshText", resourceCulture);
            }
        }
    }
}
