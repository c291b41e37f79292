namespace LORVENIA.Devicecontroller.WebApp.Resources {
    using System;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class WebAppText {

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Select year ähnelt.
        /// </summary>
        public static string DatatimePicker_selectYear {
            get {
                return ResourceManager.GetString("DatatimePicker_selectYear", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Today ähnelt.
        /// </summary>
        public static string DatatimePicker_today {
            get {
                return ResourceManager.GetString("DatatimePicker_today", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Herunterladen ähnelt.
        /// </summary>
        public static string DownloadLogfiles_Index_button_Download_title {
            get {
                return ResourceManager.GetString("DownloadLogfiles_Index_button_Download_title", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mithilfe des Downloads werden gesammelte Informationen in einem Zip-Archiv zur Verfügung gestellt. Bitte übergeben Sie diese Datei dem Technischen Kundenservice.
        ///Sie können die Datei mit FileZilla oder WinSCP herunterladen, Sie benötigen dazu die gleichen Zugangsdaten wie für die Bedienoberfläche. ähnelt.
        /// </summary>
        public static string DownloadLogfiles_Index_DownloadInfoText {
            get {
                return ResourceManager.GetString("DownloadLogfiles_Index_DownloadInfoText", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Download Log-Dateien ähnelt.
        /// </summary>
        public static string DownloadLogfiles_Index_ViewTitle {
            get {
                return ResourceManager.GetString("DownloadLogfiles_Index_ViewTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Download ähnelt.
        /// </summary>
        public static string DownloadLogfiles_PanelTitle_Download {
            get {
                return ResourceManager.GetString("DownloadLogfiles_PanelTitle_Download", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstellung - {0} bearbeiten ähnelt.
        /// </summary>
        public static string Einstellung_Edit_Title {
            get {
                return ResourceManager.GetString("Einstellung_Edit_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstellungen ähnelt.
        /// </summary>
        public static string Einstellungen_Index_ViewTitle {
            get {
                return ResourceManager.GetString("Einstellungen_Index_ViewTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Default value available ähnelt.
        /// </summary>
        public static string EinstellungViewModel_DefaultIsEnabled_Display {
            get {
                return ResourceManager.GetString("EinstellungViewModel_DefaultIsEnabled_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Default value ähnelt.
        /// </summary>
        public static string EinstellungViewModel_DefaultWert_Display {
            get {
                return ResourceManager.GetString("EinstellungViewModel_DefaultWert_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Group ähnelt.
        /// </summary>
        public static string EinstellungViewModel_DisplayName_Display {
            get {
                return ResourceManager.GetString("EinstellungViewModel_DisplayName_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Is available ähnelt.
        /// </summary>
        public static string EinstellungViewModel_IsEnabled_Display {
            get {
                return ResourceManager.GetString("EinstellungViewModel_IsEnabled_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name des Geräts ähnelt.
        /// </summary>
        public static string EinstellungViewModel_Name_Display {
            get {
                return ResourceManager.GetString("EinstellungViewModel_Name_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Value ähnelt.
        /// </summary>
        public static string EinstellungViewModel_Wert_Display {
            get {
                return ResourceManager.GetString("EinstellungViewModel_Wert_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignis Details ähnelt.
        /// </summary>
        public static string EreignisLog_Details_Title {
            get {
                return ResourceManager.GetString("EreignisLog_Details_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle Ereignisse wurden erfolgreich gelöscht ähnelt.
        /// </summary>
        public static string EreignisLog_Index_AlleEreignisseLoeschenOk {
            get {
                return ResourceManager.GetString("EreignisLog_Index_AlleEreignisseLoeschenOk", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Limit event logging ähnelt.
        /// </summary>
        public static string EreignisLog_Index_LimitEreignisse {
            get {
                return ResourceManager.GetString("EreignisLog_Index_LimitEreignisse", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignisanzeige ähnelt.
        /// </summary>
        public static string EreignisLog_Index_Title {
            get {
                return ResourceManager.GetString("EreignisLog_Index_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die info-sign ähnelt.
        /// </summary>
        public static string EreignisLog_IndexGrid_button_details_glyphicon {
            get {
                return ResourceManager.GetString("EreignisLog_IndexGrid_button_details_glyphicon", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Details ähnelt.
        /// </summary>
        public static string EreignisLog_IndexGrid_button_details_title {
            get {
                return ResourceManager.GetString("EreignisLog_IndexGrid_button_details_title", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mit der Schaltfläche &quot;senden&quot; werden alle noch nicht mit dem Management System abgeglichenen Ereignisse an das Management System gesendet. ähnelt.
        /// </summary>
        public static string EreignisLog_IndexSync_ModalInfoText {
            get {
                return ResourceManager.GetString("EreignisLog_IndexSync_ModalInfoText", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Info ähnelt.
        /// </summary>
        public static string EreignisLog_IndexSync_PanelTitle_Info {
            get {
                return ResourceManager.GetString("EreignisLog_IndexSync_PanelTitle_Info", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Senden ähnelt.
        /// </summary>
        public static string EreignisLog_IndexSync_PanelTitle_Senden {
            get {
                return ResourceManager.GetString("EreignisLog_IndexSync_PanelTitle_Senden", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Übertragung der Ereignisse senden ähnelt.
        /// </summary>
        public static string EreignisLog_IndexSync_ViewTitle {
            get {
                return ResourceManager.GetString("EreignisLog_IndexSync_ViewTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Event ähnelt.
        /// </summary>
        public static string EreignisLog_PanelTitle_Ereignis {
            get {
                return ResourceManager.GetString("EreignisLog_PanelTitle_Ereignis", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Status ähnelt.
        /// </summary>
        public static string EreignisLog_PanelTitle_Status {
            get {
                return ResourceManager.GetString("EreignisLog_PanelTitle_Status", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Senden ähnelt.
        /// </summary>
        public static string EreignisLog_Sync_Title {
            get {
                return ResourceManager.GetString("EreignisLog_Sync_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignis ist bereits abgeglichen und kann nicht gelöscht werden ähnelt.
        /// </summary>
        public static string Error_Delete {
            get {
                return ResourceManager.GetString("Error_Delete", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Senden ähnelt.
        /// </summary>
        public static string ErrorReporting_Index_Button_Senden {
            get {
                return ResourceManager.GetString("ErrorReporting_Index_Button_Senden", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schließen ähnelt.
        /// </summary>
        public static string ErrorReporting_Index_DialogClose_Button {
            get {
                return ResourceManager.GetString("ErrorReporting_Index_DialogClose_Button", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Übertragung zum Server. ähnelt.
        /// </summary>
        public static string ErrorReporting_Index_DialogInProgress_Message {
            get {
                return ResourceManager.GetString("ErrorReporting_Index_DialogInProgress_Message", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte warten ähnelt.
        /// </summary>
        public static string ErrorReporting_Index_DialogInProgress_Title {
            get {
                return ResourceManager.GetString("ErrorReporting_Index_DialogInProgress_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  ähnelt.
        /// </summary>
        public static string ErrorReporting_Index_DialogResultSuccess_Message {
            get {
                return ResourceManager.GetString("ErrorReporting_Index_DialogResultSuccess_Message", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ihre Anfrage wurde erfolgreich gesendet, die Serveradministratoren werden über das aufgetretene Problem informiert ähnelt.
        /// </summary>
        public static string ErrorReporting_Index_DialogResultWarning_EMailNotSent_Message {
            get {
                return ResourceManager.GetString("ErrorReporting_Index_DialogResultWarning_EMailNotSent_Message", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nachricht wird gesendet... ähnelt.
        /// </summary>
        public static string ErrorReporting_Index_DialogSend_Title {
            get {
                return ResourceManager.GetString("ErrorReporting_Index_DialogSend_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Herunterladen ähnelt.
        /// </summary>
        public static string ErrorReporting_Index_Download_Button {
            get {
                return ResourceManager.GetString("ErrorReporting_Index_Download_Button", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mithilfe des Downloads werden gesammelte Informationen in einem Zip-Archiv zur Verfügung gestellt. Bitte übergeben Sie diese Datei dem Technischen Kundenservice ähnelt.
        /// </summary>
        public static string ErrorReporting_Index_Download_Button_Title {
            get {
                return ResourceManager.GetString("ErrorReporting_Index_Download_Button_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Automatisches Senden ähnelt.
        /// </summary>
        public static string ErrorReporting_Index_EmailSenden_Hinweis {
            get {
                return ResourceManager.GetString("ErrorReporting_Index_EmailSenden_Hinweis", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Frage des Typs Empfang und Wartung ähnelt.
        /// </summary>
        public static string ErrorReporting_Index_MailTo_Subject {
            get {
                return ResourceManager.GetString("ErrorReporting_Index_MailTo_Subject", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wenn Sie Fragen haben, können Sie uns diesen Vorgang auch per Mail an {0} schicken. Wir versuchen Ihnen dann schnellstmöglich weiterzuhelfen ähnelt.
        /// </summary>
        public static string ErrorReporting_Index_MailToInformation_Message {
            get {
                return ResourceManager.GetString("ErrorReporting_Index_MailToInformation_Message", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehlerberichte senden ähnelt.
        /// </summary>
        public static string ErrorReporting_Index_Panel_Title {
            get {
                return ResourceManager.GetString("ErrorReporting_Index_Panel_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Können Sie uns beschreiben welchen Vorgang Sie ausführen wollten, als das aufgetretene Problem auftrat? ähnelt.
        /// </summary>
        public static string ErrorReporting_Index_PlaceholderBemerkung {
            get {
                return ResourceManager.GetString("ErrorReporting_Index_PlaceholderBemerkung", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail Adresse des Absenders ähnelt.
        /// </summary>
        public static string ErrorReporting_Index_PlaceholderEmail {
            get {
                return ResourceManager.GetString("ErrorReporting_Index_PlaceholderEmail", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name des Absenders ähnelt.
        /// </summary>
        public static string ErrorReporting_Index_PlaceholderName {
            get {
                return ResourceManager.GetString("ErrorReporting_Index_PlaceholderName", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Übersicht zum aktuellen Fehlerbericht ähnelt.
        /// </summary>
        public static string ErrorReporting_Index_ViewTitle {
            get {
                return ResourceManager.GetString("ErrorReporting_Index_ViewTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bemerkung ähnelt.
        /// </summary>
        public static string ErrorReportingUebersichtViewModel_Bemerkung_Display {
            get {
                return ResourceManager.GetString("ErrorReportingUebersichtViewModel_Bemerkung_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die   ähnelt.
        /// </summary>
        public static string ErrorReportingUebersichtViewModel_Email_Display {
            get {
                return ResourceManager.GetString("ErrorReportingUebersichtViewModel_Email_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name des Absenders ähnelt.
        /// </summary>
        public static string ErrorReportingUebersichtViewModel_Name_Display {
            get {
                return ResourceManager.GetString("ErrorReportingUebersichtViewModel_Name_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzahl ähnelt.
        /// </summary>
        public static string EventSyncViewModel_EventsCount_Display {
            get {
                return ResourceManager.GetString("EventSyncViewModel_EventsCount_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Letztes Ereignis ähnelt.
        /// </summary>
        public static string EventSyncViewModel_LastEventTime_Display {
            get {
                return ResourceManager.GetString("EventSyncViewModel_LastEventTime_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Letzter Abgleich ähnelt.
        /// </summary>
        public static string EventSyncViewModel_LastSendTime_Display {
            get {
                return ResourceManager.GetString("EventSyncViewModel_LastSendTime_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ---- ähnelt.
        /// </summary>
        public static string EventSyncViewModel_ManagementSystemHostname_NotRegistered_Display {
            get {
                return ResourceManager.GetString("EventSyncViewModel_ManagementSystemHostname_NotRegistered_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hostname ähnelt.
        /// </summary>
        public static string EventSyncViewModelManagementSystemHostname_Display {
            get {
                return ResourceManager.GetString("EventSyncViewModelManagementSystemHostname_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        public static string EventTCViewModel_EreignisLogTyp_Display {
            get {
                return ResourceManager.GetString("EventTCViewModel_EreignisLogTyp_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gerätereader ähnelt.
        /// </summary>
        public static string EventTCViewModel_GeraeteAdresse_Display {
            get {
                return ResourceManager.GetString("EventTCViewModel_GeraeteAdresse_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Referenz Id ähnelt.
        /// </summary>
        public static string EventTCViewModel_RefIdGlobalEingang_Display {
            get {
                return ResourceManager.GetString("EventTCViewModel_RefIdGlobalEingang_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reader-Name ähnelt.
        /// </summary>
        public static string EventTCViewModel_RefNameGeraet_Display {
            get {
                return ResourceManager.GetString("EventTCViewModel_RefNameGeraet_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Global Eingang ähnelt.
        /// </summary>
        public static string EventTCViewModel_RefNameGlobalEingang_Display {
            get {
                return ResourceManager.GetString("EventTCViewModel_RefNameGlobalEingang_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bis ähnelt.
        /// </summary>
        public static string EventUebersichtViewModel_ZeitraumFilter_Bis_Display {
            get {
                return ResourceManager.GetString("EventUebersichtViewModel_ZeitraumFilter_Bis_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Von ähnelt.
        /// </summary>
        public static string EventUebersichtViewModel_ZeitraumFilter_Von_Display {
            get {
                return ResourceManager.GetString("EventUebersichtViewModel_ZeitraumFilter_Von_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kartenserialnummer ähnelt.
        /// </summary>
        public static string EventViewModel_CardSerialNumber_Display {
            get {
                return ResourceManager.GetString("EventViewModel_CardSerialNumber_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Management-System Url ähnelt.
        /// </summary>
        public static string EventViewModel_DataHubUrl_Display {
            get {
                return ResourceManager.GetString("EventViewModel_DataHubUrl_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeit ähnelt.
        /// </summary>
        public static string EventViewModel_EreignisZeit_Display {
            get {
                return ResourceManager.GetString("EventViewModel_EreignisZeit_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IdentMediumKey ähnelt.
        /// </summary>
        public static string EventViewModel_IdentMediumKey_Display {
            get {
                return ResourceManager.GetString("EventViewModel_IdentMediumKey_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beschreibung ähnelt.
        /// </summary>
        public static string EventViewModel_InfoText_Display {
            get {
                return ResourceManager.GetString("EventViewModel_InfoText_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausweisnr. ähnelt.
        /// </summary>
        public static string EventViewModel_RefTokenPerson_Display {
            get {
                return ResourceManager.GetString("EventViewModel_RefTokenPerson_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Übertragen ähnelt.
        /// </summary>
        public static string EventViewModel_Sended_Display {
            get {
                return ResourceManager.GetString("EventViewModel_Sended_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name der Zutrittsaktion ähnelt.
        /// </summary>
        public static string EventZTViewModel_AnzeigeName_Display {
            get {
                return ResourceManager.GetString("EventZTViewModel_AnzeigeName_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Werte ähnelt.
        /// </summary>
        public static string EventZTViewModel_EventValues_Display {
            get {
                return ResourceManager.GetString("EventZTViewModel_EventValues_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Id ähnelt.
        /// </summary>
        public static string EventZTViewModel_TCEventType_Display {
            get {
                return ResourceManager.GetString("EventZTViewModel_TCEventType_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zutrittsaktion ähnelt.
        /// </summary>
        public static string EventZTViewModel_ZTBuchungaktionName_Display {
            get {
                return ResourceManager.GetString("EventZTViewModel_ZTBuchungaktionName_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Referenz Personaltyp ähnelt.
        /// </summary>
        public static string EventZTViewModel_ZTEventType_Display {
            get {
                return ResourceManager.GetString("EventZTViewModel_ZTEventType_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dateizeit ähnelt.
        /// </summary>
        public static string FileLastWriteTime {
            get {
                return ResourceManager.GetString("FileLastWriteTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hebe die Auswahl der aktuellen Datei auf, die Standarddatei wird wiederhergestellt ähnelt.
        /// </summary>
        public static string FirmenLogoUpdate_Index_DeleteDesc {
            get {
                return ResourceManager.GetString("FirmenLogoUpdate_Index_DeleteDesc", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Empfehlung: Stellen Sie das Logo im Format 256 x 64 Pixel bereit, damit wird Streckung vermieden und es ergeben sich keine Unschärfen. Falls Ihr Logo ein anderes Größenverhältnis hat, kann es automatisch beschnitten werden. Achten Sie deshalb darauf, dass der Mittelpunkt sich an der richtigen Stelle befindet. ähnelt.
        /// </summary>
        public static string FirmenLogoUpdate_Index_Resolution_HinweisText {
            get {
                return ResourceManager.GetString("FirmenLogoUpdate_Index_Resolution_HinweisText", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Logo &apos;{0}&apos; aktualisieren ähnelt.
        /// </summary>
        public static string FirmenLogoUpdate_Index_Title {
            get {
                return ResourceManager.GetString("FirmenLogoUpdate_Index_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Löschen ähnelt.
        /// </summary>
        public static string FirmenLogoUpdate_PanelTitle_Delete {
            get {
                return ResourceManager.GetString("FirmenLogoUpdate_PanelTitle_Delete", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Datei auswählen ähnelt.
        /// </summary>
        public static string FirmenLogoUpdate_PanelTitle_FileUpload {
            get {
                return ResourceManager.GetString("FirmenLogoUpdate_PanelTitle_FileUpload", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei ähnelt.
        /// </summary>
        public static string FirmenLogoUpdateViewModel_File_Display {
            get {
                return ResourceManager.GetString("FirmenLogoUpdateViewModel_File_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Download ähnelt.
        /// </summary>
        public static string Firmwareupdate_Index_ButtonDownload {
            get {
                return ResourceManager.GetString("Firmwareupdate_Index_ButtonDownload", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Version von der Management-Lösung herunterladen ähnelt.
        /// </summary>
        public static string Firmwareupdate_Index_ButtonDownload_title {
            get {
                return ResourceManager.GetString("Firmwareupdate_Index_ButtonDownload_title", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Um die Datei erfolgreich in das Gerät zu Laden muss das Installationspaket eine Datei enthalten, die auf &quot;_firmware.zip&quot; endet. Sie können das Paket im Archiv des externen Systems finden. ähnelt.
        /// </summary>
        public static string Firmwareupdate_Index_FileChoose_Desc {
            get {
                return ResourceManager.GetString("Firmwareupdate_Index_FileChoose_Desc", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Installierte Version ähnelt.
        /// </summary>
        public static string Firmwareupdate_Index_LabelCurrentVersion {
            get {
                return ResourceManager.GetString("Firmwareupdate_Index_LabelCurrentVersion", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name des Management-Systems ähnelt.
        /// </summary>
        public static string Firmwareupdate_Index_LabelServerHost {
            get {
                return ResourceManager.GetString("Firmwareupdate_Index_LabelServerHost", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Version vom Management-System herunterladen ähnelt.
        /// </summary>
        public static string Firmwareupdate_Index_LabelTitle_Download {
            get {
                return ResourceManager.GetString("Firmwareupdate_Index_LabelTitle_Download", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Archiv des externen Systems ähnelt.
        /// </summary>
        public static string Firmwareupdate_Index_LabelTitle_File {
            get {
                return ResourceManager.GetString("Firmwareupdate_Index_LabelTitle_File", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neuste Version ähnelt.
        /// </summary>
        public static string Firmwareupdate_Index_LabeServerVersion {
            get {
                return ResourceManager.GetString("Firmwareupdate_Index_LabeServerVersion", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Download ähnelt.
        /// </summary>
        public static string Firmwareupdate_Index_PanelTitle_Download {
            get {
                return ResourceManager.GetString("Firmwareupdate_Index_PanelTitle_Download", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorbereitung ähnelt.
        /// </summary>
        public static string Firmwareupdate_Index_PanelTitle_Prepare {
            get {
                return ResourceManager.GetString("Firmwareupdate_Index_PanelTitle_Prepare", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Status ähnelt.
        /// </summary>
        public static string Firmwareupdate_Index_PanelTitle_Ready {
            get {
                return ResourceManager.GetString("Firmwareupdate_Index_PanelTitle_Ready", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Upload ähnelt.
        /// </summary>
        public static string Firmwareupdate_Index_PanelTitle_Upload {
            get {
                return ResourceManager.GetString("Firmwareupdate_Index_PanelTitle_Upload", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Software-Update ähnelt.
        /// </summary>
        public static string Firmwareupdate_Index_ViewTitle {
            get {
                return ResourceManager.GetString("Firmwareupdate_Index_ViewTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Update läuft, bitte warten... ähnelt.
        /// </summary>
        public static string Firmwareupdate_IsRunningMessage_Display {
            get {
                return ResourceManager.GetString("Firmwareupdate_IsRunningMessage_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Update-Datei wurde erfolgreich hochgeladen ähnelt.
        /// </summary>
        public static string Firmwareupdate_SuccessMessage_Display {
            get {
                return ResourceManager.GetString("Firmwareupdate_SuccessMessage_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Automatischer Update-Prozess ähnelt.
        /// </summary>
        public static string FirmwareUpdateSetting_Edit_PanelTitle {
            get {
                return ResourceManager.GetString("FirmwareUpdateSetting_Edit_PanelTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Update-Einstellungen bearbeiten ähnelt.
        /// </summary>
        public static string FirmwareUpdateSetting_Edit_Title {
            get {
                return ResourceManager.GetString("FirmwareUpdateSetting_Edit_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Update-Einstellungen ähnelt.
        /// </summary>
        public static string FirmwareUpdateSetting_Index_ViewTitle {
            get {
                return ResourceManager.GetString("FirmwareUpdateSetting_Index_ViewTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeiten ähnelt.
        /// </summary>
        public static string FirmwareUpdateSetting_IndexGrid_button_bearbeiten_title {
            get {
                return ResourceManager.GetString("FirmwareUpdateSetting_IndexGrid_button_bearbeiten_title", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ende ähnelt.
        /// </summary>
        public static string FirmwareUpdateSettingViewModel_EndTimeAutoUpdate_Display {
            get {
                return ResourceManager.GetString("FirmwareUpdateSettingViewModel_EndTimeAutoUpdate_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Suche im Repository ähnelt.
        /// </summary>
        public static string FirmwareUpdateSettingViewModel_FeedNameAutoUpdate_Display {
            get {
                return ResourceManager.GetString("FirmwareUpdateSettingViewModel_FeedNameAutoUpdate_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktiv ähnelt.
        /// </summary>
        public static string FirmwareUpdateSettingViewModel_IsEnabledAutoUpdate_Display {
            get {
                return ResourceManager.GetString("FirmwareUpdateSettingViewModel_IsEnabledAutoUpdate_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anfang ähnelt.
        /// </summary>
        public static string FirmwareUpdateSettingViewModel_StartTimeAutoUpdate_Display {
            get {
                return ResourceManager.GetString("FirmwareUpdateSettingViewModel_StartTimeAutoUpdate_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Letzte Ausführung ähnelt.
        /// </summary>
        public static string FirmwareUpdateStateViewModel_LastExecute_Display {
            get {
                return ResourceManager.GetString("FirmwareUpdateStateViewModel_LastExecute_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Letzter Update-Prozess erfolgreich ähnelt.
        /// </summary>
        public static string FirmwareUpdateStateViewModel_Success_Display {
            get {
                return ResourceManager.GetString("FirmwareUpdateStateViewModel_Success_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Upload nicht erlaubt, automatischer Update-Prozess aktiv ähnelt.
        /// </summary>
        public static string FirmwareUpload_UploadNotAllowed_Display {
            get {
                return ResourceManager.GetString("FirmwareUpload_UploadNotAllowed_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beta ähnelt.
        /// </summary>
        public static string FirmwareUploadViewModel_FirmwareFeedEnum_Beta_Displaytext {
            get {
                return ResourceManager.GetString("FirmwareUploadViewModel_FirmwareFeedEnum_Beta_Displaytext", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stabil ähnelt.
        /// </summary>
        public static string FirmwareUploadViewModel_FirmwareFeedEnum_Stable_Displaytext {
            get {
                return ResourceManager.GetString("FirmwareUploadViewModel_FirmwareFeedEnum_Stable_Displaytext", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Geräte bekannt ähnelt.
        /// </summary>
        public static string GeraeteStatusListViewModel_NoDevices_Display {
            get {
                return ResourceManager.GetString("GeraeteStatusListViewModel_NoDevices_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Adresse ähnelt.
        /// </summary>
        public static string GeraeteStatusViewModel_Adresse_Display {
            get {
                return ResourceManager.GetString("GeraeteStatusViewModel_Adresse_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verbindungsqualität, zu Management-System überschritten ähnelt.
        /// </summary>
        public static string GeraeteStatusViewModel_ConnectionQuality_Error_Title_Display {
            get {
                return ResourceManager.GetString("GeraeteStatusViewModel_ConnectionQuality_Error_Title_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verbindungsqualität zu Management-System-OK ähnelt.
        /// </summary>
        public static string GeraeteStatusViewModel_ConnectionQuality_Ok_Title_Display {
            get {
                return ResourceManager.GetString("GeraeteStatusViewModel_ConnectionQuality_Ok_Title_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verbindungsqualität, zu Management-System im Grenzbereich ähnelt.
        /// </summary>
        public static string GeraeteStatusViewModel_ConnectionQuality_Warn_Title_Display {
            get {
                return ResourceManager.GetString("GeraeteStatusViewModel_ConnectionQuality_Warn_Title_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anschlussqualität ähnelt.
        /// </summary>
        public static string GeraeteStatusViewModel_ConnectionQualityIcon_Display {
            get {
                return ResourceManager.GetString("GeraeteStatusViewModel_ConnectionQualityIcon_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name des Geräts ähnelt.
        /// </summary>
        public static string GeraeteStatusViewModel_Name_Display {
            get {
                return ResourceManager.GetString("GeraeteStatusViewModel_Name_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wurde beim Adresseintrag noch keine Änderung vorgenommen ähnelt.
        /// </summary>
        public static string HardwareDeviceParameter_Edit_Error_NoParameters {
            get {
                return ResourceManager.GetString("HardwareDeviceParameter_Edit_Error_NoParameters", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parameter ähnelt.
        /// </summary>
        public static string HardwareDeviceParameter_Edit_PanelDisplayTitel {
            get {
                return ResourceManager.GetString("HardwareDeviceParameter_Edit_PanelDisplayTitel", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sicherheitseinstellungen ähnelt.
        /// </summary>
        public static string HardwareDeviceParameter_Edit_PanelSecretDisplayTitel {
            get {
                return ResourceManager.GetString("HardwareDeviceParameter_Edit_PanelSecretDisplayTitel", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Systemschlüssel ähnelt.
        /// </summary>
        public static string HardwareDeviceParameter_Edit_PanelSystemKeyDisplayTitel {
            get {
                return ResourceManager.GetString("HardwareDeviceParameter_Edit_PanelSystemKeyDisplayTitel", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Parameter konnten nicht geändert werden. Bitte prüfen Sie ob das Gerät technisch noch einsatzbereit ist ähnelt.
        /// </summary>
        public static string HardwareDeviceParameter_Edit_Result_Error_Display {
            get {
                return ResourceManager.GetString("HardwareDeviceParameter_Edit_Result_Error_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Parameter wurden erfolgreich geändert ähnelt.
        /// </summary>
        public static string HardwareDeviceParameter_Edit_Result_Ok_Display {
            get {
                return ResourceManager.GetString("HardwareDeviceParameter_Edit_Result_Ok_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} parametrieren ähnelt.
        /// </summary>
        public static string HardwareDeviceParameter_Edit_Title {
            get {
                return ResourceManager.GetString("HardwareDeviceParameter_Edit_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geräteadresse ähnelt.
        /// </summary>
        public static string HardwareDeviceParameterViewModel_DeviceAddress_Display {
            get {
                return ResourceManager.GetString("HardwareDeviceParameterViewModel_DeviceAddress_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Erlaubt ähnelt.
        /// </summary>
        public static string HardwareDeviceParameterViewModel_IsAllowedSecret_Display {
            get {
                return ResourceManager.GetString("HardwareDeviceParameterViewModel_IsAllowedSecret_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Allgemein ähnelt.
        /// </summary>
        public static string HardwareDeviceParameterViewModel_ParameterCommon_Display {
            get {
                return ResourceManager.GetString("HardwareDeviceParameterViewModel_ParameterCommon_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leser ähnelt.
        /// </summary>
        public static string HardwareDeviceParameterViewModel_ParameterReader_Display {
            get {
                return ResourceManager.GetString("HardwareDeviceParameterViewModel_ParameterReader_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sicherheit ähnelt.
        /// </summary>
        public static string HardwareDeviceParameterViewModel_ParameterSecurity_Display {
            get {
                return ResourceManager.GetString("HardwareDeviceParameterViewModel_ParameterSecurity_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Systemschlüssel ähnelt.
        /// </summary>
        public static string HardwareDeviceParameterViewModel_SystemKey_Display {
            get {
                return ResourceManager.GetString("HardwareDeviceParameterViewModel_SystemKey_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. ZK_Eingang ähnelt.
        /// </summary>
        public static string HardwareEingaenge_Create_PlaceholderName {
            get {
                return ResourceManager.GetString("HardwareEingaenge_Create_PlaceholderName", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neuen Eingang anlegen ähnelt.
        /// </summary>
        public static string HardwareEingaenge_Create_Title {
            get {
                return ResourceManager.GetString("HardwareEingaenge_Create_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eingang - {0} löschen ähnelt.
        /// </summary>
        public static string HardwareEingaenge_Delete_Title {
            get {
                return ResourceManager.GetString("HardwareEingaenge_Delete_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Obwohl die Erweiterte Einstellungen nicht aktiv sind haben Sie eine Eingangsparameter verändert. Diese Werte wurden aber nicht übernommen ähnelt.
        /// </summary>
        public static string HardwareEingaenge_Edit_ExpertSettingsRequired {
            get {
                return ResourceManager.GetString("HardwareEingaenge_Edit_ExpertSettingsRequired", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die freier Name ähnelt.
        /// </summary>
        public static string HardwareEingaenge_Edit_PlaceholderName {
            get {
                return ResourceManager.GetString("HardwareEingaenge_Edit_PlaceholderName", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eingang - {0} bearbeiten ähnelt.
        /// </summary>
        public static string HardwareEingaenge_Edit_Title {
            get {
                return ResourceManager.GetString("HardwareEingaenge_Edit_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eingänge ähnelt.
        /// </summary>
        public static string HardwareEingaenge_Index_Title {
            get {
                return ResourceManager.GetString("HardwareEingaenge_Index_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parametrieren ähnelt.
        /// </summary>
        public static string HardwareEingaenge_IndexGrid_button_bearbeiten_title {
            get {
                return ResourceManager.GetString("HardwareEingaenge_IndexGrid_button_bearbeiten_title", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die info-sign ähnelt.
        /// </summary>
        public static string HardwareEingaenge_IndexGrid_button_details_glyphicon {
            get {
                return ResourceManager.GetString("HardwareEingaenge_IndexGrid_button_details_glyphicon", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausgangsaktionen bearbeiten ähnelt.
        /// </summary>
        public static string HardwareEingaenge_IndexGrid_button_EingangPortAktionen_bearbeiten {
            get {
                return ResourceManager.GetString("HardwareEingaenge_IndexGrid_button_EingangPortAktionen_bearbeiten", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Löschen ähnelt.
        /// </summary>
        public static string HardwareEingaenge_IndexGrid_button_loeschen_title {
            get {
                return ResourceManager.GetString("HardwareEingaenge_IndexGrid_button_loeschen_title", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eingang ähnelt.
        /// </summary>
        public static string HardwareEingaenge_PanelTitle_Eingang {
            get {
                return ResourceManager.GetString("HardwareEingaenge_PanelTitle_Eingang", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die maximal mögliche Anzahl an Eingängen für das Gerät wurde bereits definiert ähnelt.
        /// </summary>
        public static string HardwareEingaengeController_ErrorMsg_MaxAnzahlEingaengeErreicht {
            get {
                return ResourceManager.GetString("HardwareEingaengeController_ErrorMsg_MaxAnzahlEingaengeErreicht", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alarmverzögerung Türöffnung Leser ähnelt.
        /// </summary>
        public static string HardwareEingaengeParameterViewModel_AlarmverzoegerungTueroeffnungLeser_Display {
            get {
                return ResourceManager.GetString("HardwareEingaengeParameterViewModel_AlarmverzoegerungTueroeffnungLeser_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktiv ähnelt.
        /// </summary>
        public static string HardwareEingaengeParameterViewModel_IsActive_Display {
            get {
                return ResourceManager.GetString("HardwareEingaengeParameterViewModel_IsActive_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name ähnelt.
        /// </summary>
        public static string HardwareEingaengeParameterViewModel_Name_Display {
            get {
                return ResourceManager.GetString("HardwareEingaengeParameterViewModel_Name_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Türüberwachungszeit ähnelt.
        /// </summary>
        public static string HardwareEingaengeParameterViewModel_Tuerueberwachungszeit_Display {
            get {
                return ResourceManager.GetString("HardwareEingaengeParameterViewModel_Tuerueberwachungszeit_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstellung ähnelt.
        /// </summary>
        public static string HardwareEingaengeParameterViewModel_Value_Display {
            get {
                return ResourceManager.GetString("HardwareEingaengeParameterViewModel_Value_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zutrittswiederholverzögerung ähnelt.
        /// </summary>
        public static string HardwareEingaengeParameterViewModel_Zutrittswiederholverzoegerung_Display {
            get {
                return ResourceManager.GetString("HardwareEingaengeParameterViewModel_Zutrittswiederholverzoegerung_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dauer ähnelt.
        /// </summary>
        public static string HardwareEingaengePortAktionViewModel_Dauer_Display {
            get {
                return ResourceManager.GetString("HardwareEingaengePortAktionViewModel_Dauer_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hinweis ist nur bei IOB-Modulen verfügbar ähnelt.
        /// </summary>
        public static string HardwareEingaengePortAktionViewModel_ModulPortBeschreibung_Display {
            get {
                return ResourceManager.GetString("HardwareEingaengePortAktionViewModel_ModulPortBeschreibung_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine verfügbar ähnelt.
        /// </summary>
        public static string HardwareEingaengePortAktionViewModel_portaktionstypDropDownItems_KeineVerfuegbar {
            get {
                return ResourceManager.GetString("HardwareEingaengePortAktionViewModel_portaktionstypDropDownItems_KeineVerfuegbar", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Adresse ähnelt.
        /// </summary>
        public static string HardwareEingaengePortAktionViewModel_RefAdresse_Display {
            get {
                return ResourceManager.GetString("HardwareEingaengePortAktionViewModel_RefAdresse_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Active ähnelt.
        /// </summary>
        public static string HardwareEingaengePortAktionViewModel_RefIdEingangPortAktionDefinition_Display {
            get {
                return ResourceManager.GetString("HardwareEingaengePortAktionViewModel_RefIdEingangPortAktionDefinition_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name des Geräts ähnelt.
        /// </summary>
        public static string HardwareEingaengePortAktionViewModel_RefNameGeraet_Display {
            get {
                return ResourceManager.GetString("HardwareEingaengePortAktionViewModel_RefNameGeraet_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktion ähnelt.
        /// </summary>
        public static string HardwareEingaengePortAktionViewModel_RefNamePortAktionDefinition_Display {
            get {
                return ResourceManager.GetString("HardwareEingaengePortAktionViewModel_RefNamePortAktionDefinition_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anschlusseingang ähnelt.
        /// </summary>
        public static string HardwareEingaengePortAktionViewModel_RefPortNrModulPortDefinition_Display {
            get {
                return ResourceManager.GetString("HardwareEingaengePortAktionViewModel_RefPortNrModulPortDefinition_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dauer ähnelt.
        /// </summary>
        public static string HardwareEingaengePortDetailsViewModel_Dauer_Display {
            get {
                return ResourceManager.GetString("HardwareEingaengePortDetailsViewModel_Dauer_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gerät ähnelt.
        /// </summary>
        public static string HardwareEingaengePortDetailsViewModel_RefIdGeraet_Display {
            get {
                return ResourceManager.GetString("HardwareEingaengePortDetailsViewModel_RefIdGeraet_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anschlusseingang ähnelt.
        /// </summary>
        public static string HardwareEingaengePortDetailsViewModel_RefIdModulPortAktionDefinition_Display {
            get {
                return ResourceManager.GetString("HardwareEingaengePortDetailsViewModel_RefIdModulPortAktionDefinition_Display", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bezeichnung ähnelt.
        /// </summary>
        public static string HardwareEingaengeViewModel_Bezeichnung_Display {
            get {
                return ResourceManager.GetString("HardwareEingaengeViewModel_Bezeichnung_Display", resourceCulture);
            }
        }
    }
}
