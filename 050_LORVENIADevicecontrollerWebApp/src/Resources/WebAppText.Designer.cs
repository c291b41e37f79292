namespace LORVENIA.Devicecontroller.WebApp.Resources {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde automatisch von der StronglyTypedResourceBuilder
    // -Klasse über ein Tool wie ResGen oder Visual Studio generiert.
    // Um eine Neugenerierung hinzuzufügen oder zu entfernen, bearbeiten Sie die ResX-Datei, und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder erstellen Sie Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class WebAppText {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal WebAppText() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LORVENIA.Devicecontroller.WebApp.Resources.WebAppText", typeof(WebAppText).Assembly);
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
        public static string _bootstrapWarnLevel_Danger {
            get {
                return ResourceManager.GetString("_bootstrapWarnLevel_Danger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ähnelt.
        /// </summary>
        public static string _bootstrapWarnLevel_Succes {
            get {
                return ResourceManager.GetString("_bootstrapWarnLevel_Succes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ähnelt.
        /// </summary>
        public static string _bootstrapWarnLevel_Warning {
            get {
                return ResourceManager.GetString("_bootstrapWarnLevel_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei auswählen ähnelt.
        /// </summary>
        public static string _btn_chooseFile_Display {
            get {
                return ResourceManager.GetString("_btn_chooseFile_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abbrechen ähnelt.
        /// </summary>
        public static string _button_abbrechen {
            get {
                return ResourceManager.GetString("_button_abbrechen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktivieren ähnelt.
        /// </summary>
        public static string _button_aktivieren {
            get {
                return ResourceManager.GetString("_button_aktivieren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle löschen ähnelt.
        /// </summary>
        public static string _button_alle_loeschen {
            get {
                return ResourceManager.GetString("_button_alle_loeschen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausführen ähnelt.
        /// </summary>
        public static string _button_ausfuehren {
            get {
                return ResourceManager.GetString("_button_ausfuehren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeiten ähnelt.
        /// </summary>
        public static string _button_bearbeiten {
            get {
                return ResourceManager.GetString("_button_bearbeiten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die glyphicon glyphicon-edit ähnelt.
        /// </summary>
        public static string _button_bearbeiten_glyphicon {
            get {
                return ResourceManager.GetString("_button_bearbeiten_glyphicon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die glyphicon glyphicon-calendar ähnelt.
        /// </summary>
        public static string _button_calendar_glyphicon {
            get {
                return ResourceManager.GetString("_button_calendar_glyphicon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Deaktivieren ähnelt.
        /// </summary>
        public static string _button_deaktivieren {
            get {
                return ResourceManager.GetString("_button_deaktivieren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Details ähnelt.
        /// </summary>
        public static string _button_details {
            get {
                return ResourceManager.GetString("_button_details", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die glyphicon glyphicon-search ähnelt.
        /// </summary>
        public static string _button_details_glyphicon {
            get {
                return ResourceManager.GetString("_button_details_glyphicon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Download ähnelt.
        /// </summary>
        public static string _button_download {
            get {
                return ResourceManager.GetString("_button_download", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die glyphicon glyphicon-download-alt ähnelt.
        /// </summary>
        public static string _button_download_glyphicon {
            get {
                return ResourceManager.GetString("_button_download_glyphicon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fertig ähnelt.
        /// </summary>
        public static string _button_fertig {
            get {
                return ResourceManager.GetString("_button_fertig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hinzufügen ähnelt.
        /// </summary>
        public static string _button_hinzufuegen {
            get {
                return ResourceManager.GetString("_button_hinzufuegen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die glyphicon glyphicon-plus ähnelt.
        /// </summary>
        public static string _button_hinzufuegen_glyphicon {
            get {
                return ResourceManager.GetString("_button_hinzufuegen_glyphicon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Importieren ähnelt.
        /// </summary>
        public static string _button_importieren {
            get {
                return ResourceManager.GetString("_button_importieren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ja ähnelt.
        /// </summary>
        public static string _button_ja {
            get {
                return ResourceManager.GetString("_button_ja", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Antwort Ja ähnelt.
        /// </summary>
        public static string _button_ja_title {
            get {
                return ResourceManager.GetString("_button_ja_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Löschen ähnelt.
        /// </summary>
        public static string _button_loeschen {
            get {
                return ResourceManager.GetString("_button_loeschen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die glyphicon glyphicon-remove ähnelt.
        /// </summary>
        public static string _button_loeschen_glyphicon {
            get {
                return ResourceManager.GetString("_button_loeschen_glyphicon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nein ähnelt.
        /// </summary>
        public static string _button_nein {
            get {
                return ResourceManager.GetString("_button_nein", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Antwort Nein ähnelt.
        /// </summary>
        public static string _button_nein_title {
            get {
                return ResourceManager.GetString("_button_nein_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die glyphicon glyphicon-ok ähnelt.
        /// </summary>
        public static string _button_ok_glyphicon {
            get {
                return ResourceManager.GetString("_button_ok_glyphicon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktualisieren ähnelt.
        /// </summary>
        public static string _button_refresh {
            get {
                return ResourceManager.GetString("_button_refresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die glyphicon glyphicon-refresh ähnelt.
        /// </summary>
        public static string _button_refresh_glyphicon {
            get {
                return ResourceManager.GetString("_button_refresh_glyphicon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Den aktuellen Status neu laden ähnelt.
        /// </summary>
        public static string _button_refresh_text {
            get {
                return ResourceManager.GetString("_button_refresh_text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die glyphicon glyphicon-remove ähnelt.
        /// </summary>
        public static string _button_remove_glyphicon {
            get {
                return ResourceManager.GetString("_button_remove_glyphicon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neustart ähnelt.
        /// </summary>
        public static string _button_restart {
            get {
                return ResourceManager.GetString("_button_restart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die glyphicon glyphicon-retweet ähnelt.
        /// </summary>
        public static string _button_restart_glyphicon {
            get {
                return ResourceManager.GetString("_button_restart_glyphicon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Starten ähnelt.
        /// </summary>
        public static string _button_start {
            get {
                return ResourceManager.GetString("_button_start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die glyphicon glyphicon-play ähnelt.
        /// </summary>
        public static string _button_start_glyphicon {
            get {
                return ResourceManager.GetString("_button_start_glyphicon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beenden ähnelt.
        /// </summary>
        public static string _button_stop {
            get {
                return ResourceManager.GetString("_button_stop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die glyphicon glyphicon-stop ähnelt.
        /// </summary>
        public static string _button_stop_glyphicon {
            get {
                return ResourceManager.GetString("_button_stop_glyphicon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Übernehmen ähnelt.
        /// </summary>
        public static string _button_uebernehmen {
            get {
                return ResourceManager.GetString("_button_uebernehmen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Upload ähnelt.
        /// </summary>
        public static string _button_upload {
            get {
                return ResourceManager.GetString("_button_upload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die glyphicon glyphicon-upload ähnelt.
        /// </summary>
        public static string _button_upload_glyphicon {
            get {
                return ResourceManager.GetString("_button_upload_glyphicon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zurück ähnelt.
        /// </summary>
        public static string _button_zurueck {
            get {
                return ResourceManager.GetString("_button_zurueck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die dd.MM.yyyy HH:mm:ss ähnelt.
        /// </summary>
        public static string _DateTimeFormat_Display {
            get {
                return ResourceManager.GetString("_DateTimeFormat_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Authentifizierung für {0} mit {1} nicht möglich ähnelt.
        /// </summary>
        public static string _error_msg_AuthentifizierungNichtMoeglich {
            get {
                return ResourceManager.GetString("_error_msg_AuthentifizierungNichtMoeglich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es ist ein Fehler aufgetreten ähnelt.
        /// </summary>
        public static string _error_msg_default {
            get {
                return ResourceManager.GetString("_error_msg_default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es konnte keine Verbindung zur Service-Komponente aufgebaut werden ähnelt.
        /// </summary>
        public static string _error_msg_keineServiceVerbindung {
            get {
                return ResourceManager.GetString("_error_msg_keineServiceVerbindung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LORVENIA Türcontroller ähnelt.
        /// </summary>
        public static string _Layout_renbetix_home_logo_Text {
            get {
                return ResourceManager.GetString("_Layout_renbetix_home_logo_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LORVENIA Zeitterminal ähnelt.
        /// </summary>
        public static string _Layout_renbetix_home_logo_ZTText {
            get {
                return ResourceManager.GetString("_Layout_renbetix_home_logo_ZTText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Berechtigungen ähnelt.
        /// </summary>
        public static string _Layout_Menue_Berechtigungen_Display {
            get {
                return ResourceManager.GetString("_Layout_Menue_Berechtigungen_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Berechtigungsmanagement ähnelt.
        /// </summary>
        public static string _Layout_Menue_Berechtigungsmanagement_Display {
            get {
                return ResourceManager.GetString("_Layout_Menue_Berechtigungsmanagement_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstellungen ähnelt.
        /// </summary>
        public static string _Layout_Menue_Einstellungen_Display {
            get {
                return ResourceManager.GetString("_Layout_Menue_Einstellungen_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignisse ähnelt.
        /// </summary>
        public static string _Layout_Menue_Ereignisse_Display {
            get {
                return ResourceManager.GetString("_Layout_Menue_Ereignisse_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Experteneinstellungen ähnelt.
        /// </summary>
        public static string _Layout_Menue_Expert_Display {
            get {
                return ResourceManager.GetString("_Layout_Menue_Expert_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hardware ähnelt.
        /// </summary>
        public static string _Layout_Menue_Hardware_Display {
            get {
                return ResourceManager.GetString("_Layout_Menue_Hardware_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Konfiguration ähnelt.
        /// </summary>
        public static string _Layout_Menue_Konfiguration_Display {
            get {
                return ResourceManager.GetString("_Layout_Menue_Konfiguration_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mitarbeiter ähnelt.
        /// </summary>
        public static string _Layout_Menue_Mitarbeiter_Display {
            get {
                return ResourceManager.GetString("_Layout_Menue_Mitarbeiter_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profil ähnelt.
        /// </summary>
        public static string _Layout_Menue_Profil_Display {
            get {
                return ResourceManager.GetString("_Layout_Menue_Profil_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die System ähnelt.
        /// </summary>
        public static string _Layout_Menue_System_Display {
            get {
                return ResourceManager.GetString("_Layout_Menue_System_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neu laden ähnelt.
        /// </summary>
        public static string _Layout_PublicRsaKey_btn_Laden {
            get {
                return ResourceManager.GetString("_Layout_PublicRsaKey_btn_Laden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die kryptografischen Schlüssel wurden neu geladen ähnelt.
        /// </summary>
        public static string _Layout_PublicRsaKeyRequired_Display {
            get {
                return ResourceManager.GetString("_Layout_PublicRsaKeyRequired_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neustart ähnelt.
        /// </summary>
        public static string _Layout_Reboot_btn_neustart {
            get {
                return ResourceManager.GetString("_Layout_Reboot_btn_neustart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte starten Sie den Zeiterfassungsservice neu ähnelt.
        /// </summary>
        public static string _Layout_RebootDeviceRequired_Display {
            get {
                return ResourceManager.GetString("_Layout_RebootDeviceRequired_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Einstellungen wurden noch nicht am Gerät aktiviert! ähnelt.
        /// </summary>
        public static string _Layout_RebootDeviceRequired_WarningText {
            get {
                return ResourceManager.GetString("_Layout_RebootDeviceRequired_WarningText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nicht registriert ähnelt.
        /// </summary>
        public static string _Layout_RegisterDeviceName_NotRegistered_Display {
            get {
                return ResourceManager.GetString("_Layout_RegisterDeviceName_NotRegistered_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Prozess neustarten ähnelt.
        /// </summary>
        public static string _Layout_RestartHardwareService_LinkText {
            get {
                return ResourceManager.GetString("_Layout_RestartHardwareService_LinkText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rolle ähnelt.
        /// </summary>
        public static string _Layout_Rolle {
            get {
                return ResourceManager.GetString("_Layout_Rolle", resourceCulture);
            }
        }
        
        public static string _Layout_Version {
            get {
                return ResourceManager.GetString("_Layout_Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RENBETIX Türcontroller ähnelt.
        /// </summary>
        public static string _Layout_ViewTitle_RENBETIXTuerController {
            get {
                return ResourceManager.GetString("_Layout_ViewTitle_RENBETIXTuerController", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Systempatches ähnelt.
        /// </summary>
        public static string _PanelTitel_AboutView_PanelTitle_Systempatches {
            get {
                return ResourceManager.GetString("_PanelTitel_AboutView_PanelTitle_Systempatches", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Allgemein ähnelt.
        /// </summary>
        public static string _PanelTitel_TC_ALLG {
            get {
                return ResourceManager.GetString("_PanelTitel_TC_ALLG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Allgemein ähnelt.
        /// </summary>
        public static string _PanelTitel_ZT_ALLG {
            get {
                return ResourceManager.GetString("_PanelTitel_ZT_ALLG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die dd.MM.yyyy ähnelt.
        /// </summary>
        public static string _ShortDatePattern {
            get {
                return ResourceManager.GetString("_ShortDatePattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hostname ähnelt.
        /// </summary>
        public static string _Textbox_Placeholder_Hostname {
            get {
                return ResourceManager.GetString("_Textbox_Placeholder_Hostname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nameserver ähnelt.
        /// </summary>
        public static string _Textbox_Placeholder_Nameserver {
            get {
                return ResourceManager.GetString("_Textbox_Placeholder_Nameserver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Optional ähnelt.
        /// </summary>
        public static string _Textbox_Placeholder_Optional {
            get {
                return ResourceManager.GetString("_Textbox_Placeholder_Optional", resourceCulture);
            }
        }
        
        public static string _TimeSpanFormat_Display {
            get {
                return ResourceManager.GetString("_TimeSpanFormat_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unbekannt ähnelt.
        /// </summary>
        public static string _title_unknown {
            get {
                return ResourceManager.GetString("_title_unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Systempatches ähnelt.
        /// </summary>
        public static string About_Index_ViewTitle {
            get {
                return ResourceManager.GetString("About_Index_ViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zertifikate ähnelt.
        /// </summary>
        public static string About_SystemCertificatesUebersicht_PanelTitle {
            get {
                return ResourceManager.GetString("About_SystemCertificatesUebersicht_PanelTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle anzeigen ähnelt.
        /// </summary>
        public static string About_SystemCertificatesUebersicht_ShowAll_DisplayText {
            get {
                return ResourceManager.GetString("About_SystemCertificatesUebersicht_ShowAll_DisplayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle Patches anzeigen ähnelt.
        /// </summary>
        public static string About_SystempatchUebersicht_ShowAllPatches_DisplayText {
            get {
                return ResourceManager.GetString("About_SystempatchUebersicht_ShowAllPatches_DisplayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geräteinformationen ähnelt.
        /// </summary>
        public static string AboutView_PanelTitle_Geraeteinformationen {
            get {
                return ResourceManager.GetString("AboutView_PanelTitle_Geraeteinformationen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anmelden ähnelt.
        /// </summary>
        public static string Auth_Login_button_Anmelden_title {
            get {
                return ResourceManager.GetString("Auth_Login_button_Anmelden_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sie müssen sich anmelden, um die Verbindung aufzubauen ähnelt.
        /// </summary>
        public static string Auth_Login_LoginInfoText {
            get {
                return ResourceManager.GetString("Auth_Login_LoginInfoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anmelden ähnelt.
        /// </summary>
        public static string Auth_Login_Title {
            get {
                return ResourceManager.GetString("Auth_Login_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Sicherung wurde erstellt. Per Download-Button kann die Datei auf ihrem Computer gespeichert werden. ähnelt.
        /// </summary>
        public static string BackupRestore_Index_BackupErstellenInfoText {
            get {
                return ResourceManager.GetString("BackupRestore_Index_BackupErstellenInfoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Backup erstellen ähnelt.
        /// </summary>
        public static string BackupRestore_Index_button_BackupErstellen_title {
            get {
                return ResourceManager.GetString("BackupRestore_Index_button_BackupErstellen_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sicherung zurückspielen (Eigene Dateien über Feld oder mit Doppelklick darauf auswählen!) ähnelt.
        /// </summary>
        public static string BackupRestore_Index_button_Restore_title {
            get {
                return ResourceManager.GetString("BackupRestore_Index_button_Restore_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Legen Sie hier die .bkf-Sicherung für den Restore ab oder wählen Sie die Datei per Doppelklick auf das graue Feld von der Festplatte aus. ähnelt.
        /// </summary>
        public static string BackupRestore_Index_FileChoose_Desc {
            get {
                return ResourceManager.GetString("BackupRestore_Index_FileChoose_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei ähnelt.
        /// </summary>
        public static string BackupRestore_Index_LabelTitle_File {
            get {
                return ResourceManager.GetString("BackupRestore_Index_LabelTitle_File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei auswählen ähnelt.
        /// </summary>
        public static string BackupRestore_Index_PanelTitle_Upload {
            get {
                return ResourceManager.GetString("BackupRestore_Index_PanelTitle_Upload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorsicht! Beim Restore wird die aktuelle Datenbank durch die Daten aus der Sicherung überschrieben. ähnelt.
        /// </summary>
        public static string BackupRestore_Index_RestoreWarningText {
            get {
                return ResourceManager.GetString("BackupRestore_Index_RestoreWarningText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Backup &amp; Restore ähnelt.
        /// </summary>
        public static string BackupRestore_Index_ViewTitle {
            get {
                return ResourceManager.GetString("BackupRestore_Index_ViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeiterfassungsservice wird angehalten ähnelt.
        /// </summary>
        public static string BackupRestore_IsRunningMessage_Display {
            get {
                return ResourceManager.GetString("BackupRestore_IsRunningMessage_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Backup &amp; Restore ähnelt.
        /// </summary>
        public static string BackupRestore_PanelTitle_Backup {
            get {
                return ResourceManager.GetString("BackupRestore_PanelTitle_Backup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Backup &amp; Recovery wurde erfolgreich ausgeführt ähnelt.
        /// </summary>
        public static string BackupRestore_SuccessMessage_Display {
            get {
                return ResourceManager.GetString("BackupRestore_SuccessMessage_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Download ähnelt.
        /// </summary>
        public static string BerechtigungsProfil_Index_Button_Download_Title {
            get {
                return ResourceManager.GetString("BerechtigungsProfil_Index_Button_Download_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Upload ähnelt.
        /// </summary>
        public static string BerechtigungsProfil_Index_Button_Upload_Title {
            get {
                return ResourceManager.GetString("BerechtigungsProfil_Index_Button_Upload_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die unsigned Upload ähnelt.
        /// </summary>
        public static string BerechtigungsProfil_Index_Button_UploadUnsigned_Title {
            get {
                return ResourceManager.GetString("BerechtigungsProfil_Index_Button_UploadUnsigned_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktuell ist kein Berechtigungsprofil hinterlegt ähnelt.
        /// </summary>
        public static string BerechtigungsProfil_Index_Load_Error_Message {
            get {
                return ResourceManager.GetString("BerechtigungsProfil_Index_Load_Error_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Zeiterfassungsterminal verwendet nur das im LORVENIA Management System signierte Berechtigungsprofil. ähnelt.
        /// </summary>
        public static string BerechtigungsProfil_Index_ModalInfoText {
            get {
                return ResourceManager.GetString("BerechtigungsProfil_Index_ModalInfoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Offline ähnelt.
        /// </summary>
        public static string BerechtigungsProfil_Index_PanelOfflineTitle_Info {
            get {
                return ResourceManager.GetString("BerechtigungsProfil_Index_PanelOfflineTitle_Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Online ähnelt.
        /// </summary>
        public static string BerechtigungsProfil_Index_PanelOnlineTitle_Info {
            get {
                return ResourceManager.GetString("BerechtigungsProfil_Index_PanelOnlineTitle_Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Download ähnelt.
        /// </summary>
        public static string BerechtigungsProfil_Index_PanelTitle_Download {
            get {
                return ResourceManager.GetString("BerechtigungsProfil_Index_PanelTitle_Download", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Informationen ähnelt.
        /// </summary>
        public static string BerechtigungsProfil_Index_PanelTitle_Info {
            get {
                return ResourceManager.GetString("BerechtigungsProfil_Index_PanelTitle_Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Upload ähnelt.
        /// </summary>
        public static string BerechtigungsProfil_Index_PanelTitle_Upload {
            get {
                return ResourceManager.GetString("BerechtigungsProfil_Index_PanelTitle_Upload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Upload unsigned ähnelt.
        /// </summary>
        public static string BerechtigungsProfil_Index_PanelTitle_UploadUnsigned {
            get {
                return ResourceManager.GetString("BerechtigungsProfil_Index_PanelTitle_UploadUnsigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profil wurde noch nicht geladen ähnelt.
        /// </summary>
        public static string BerechtigungsProfil_Index_ProfilNotLoaded_Message {
            get {
                return ResourceManager.GetString("BerechtigungsProfil_Index_ProfilNotLoaded_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profil wurde erfolgreich geladen ähnelt.
        /// </summary>
        public static string BerechtigungsProfil_Index_Upload_Success_Message {
            get {
                return ResourceManager.GetString("BerechtigungsProfil_Index_Upload_Success_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Berechtigungsprofil ähnelt.
        /// </summary>
        public static string BerechtigungsProfil_Index_ViewTitle {
            get {
                return ResourceManager.GetString("BerechtigungsProfil_Index_ViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei ähnelt.
        /// </summary>
        public static string BerechtigungsProfilViewModel_Datei_Display {
            get {
                return ResourceManager.GetString("BerechtigungsProfilViewModel_Datei_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es sind noch keine Daten vorhanden ähnelt.
        /// </summary>
        public static string BerechtigungsProfilViewModel_Download_NoData_Message {
            get {
                return ResourceManager.GetString("BerechtigungsProfilViewModel_Download_NoData_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Berechtigungsprofil wurde erfolgreich erstellt ähnelt.
        /// </summary>
        public static string BerechtigungsProfilViewModel_Download_Success_Message {
            get {
                return ResourceManager.GetString("BerechtigungsProfilViewModel_Download_Success_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eingänge ähnelt.
        /// </summary>
        public static string BerechtigungsProfilViewModel_EingangCount_Display {
            get {
                return ResourceManager.GetString("BerechtigungsProfilViewModel_EingangCount_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LORVENIA DB Berechtigungseinträge ähnelt.
        /// </summary>
        public static string BerechtigungsProfilViewModel_DordalixEingangCount_Display {
            get {
                return ResourceManager.GetString("BerechtigungsProfilViewModel_DordalixEingangCount_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LORVENIA DB Person ähnelt.
        /// </summary>
        public static string BerechtigungsProfilViewModel_DordalixPersonCount_Display {
            get {
                return ResourceManager.GetString("BerechtigungsProfilViewModel_DordalixPersonCount_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Letzte Aktualisierung ähnelt.
        /// </summary>
        public static string BerechtigungsProfilViewModel_LastChange_Display {
            get {
                return ResourceManager.GetString("BerechtigungsProfilViewModel_LastChange_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Letzte Berechtigungsprofilprüfung ähnelt.
        /// </summary>
        public static string BerechtigungsProfilViewModel_LastCheck_Display {
            get {
                return ResourceManager.GetString("BerechtigungsProfilViewModel_LastCheck_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Management System ähnelt.
        /// </summary>
        public static string BerechtigungsProfilViewModel_ManagementSystemHostname_Display {
            get {
                return ResourceManager.GetString("BerechtigungsProfilViewModel_ManagementSystemHostname_Display", resourceCulture);
            }
        }
        
        public static string BerechtigungsProfilViewModel_ManagementSystemHostname_NotRegistered_Display {
            get {
                return ResourceManager.GetString("BerechtigungsProfilViewModel_ManagementSystemHostname_NotRegistered_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Personen ähnelt.
        /// </summary>
        public static string BerechtigungsProfilViewModel_PersonCount_Display {
            get {
                return ResourceManager.GetString("BerechtigungsProfilViewModel_PersonCount_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transponder - Anlegen ähnelt.
        /// </summary>
        public static string GALSALIX_Create_Title {
            get {
                return ResourceManager.GetString("GALSALIX_Create_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transponder - Löschen ähnelt.
        /// </summary>
        public static string GALSALIX_Delete_Title {
            get {
                return ResourceManager.GetString("GALSALIX_Delete_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transponder - Bearbeiten ähnelt.
        /// </summary>
        public static string GALSALIX_Edit_Title {
            get {
                return ResourceManager.GetString("GALSALIX_Edit_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gefundener transponder nicht im Speicher! ähnelt.
        /// </summary>
        public static string GALSALIX_Error_TransponderNotFound {
            get {
                return ResourceManager.GetString("GALSALIX_Error_TransponderNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transponder ähnelt.
        /// </summary>
        public static string GALSALIX_Export_Label {
            get {
                return ResourceManager.GetString("GALSALIX_Export_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transponder - Export ähnelt.
        /// </summary>
        public static string GALSALIX_Export_Title {
            get {
                return ResourceManager.GetString("GALSALIX_Export_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transponder - Import ähnelt.
        /// </summary>
        public static string GALSALIX_Import_Title {
            get {
                return ResourceManager.GetString("GALSALIX_Import_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transponder - Importieren/ Exportieren - LORVENIA Türcontroller ähnelt.
        /// </summary>
        public static string GALSALIX_Index_Title {
            get {
                return ResourceManager.GetString("GALSALIX_Index_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transponder ähnelt.
        /// </summary>
        public static string GALSALIX_Index_ViewTitle {
            get {
                return ResourceManager.GetString("GALSALIX_Index_ViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeiten ähnelt.
        /// </summary>
        public static string GALSALIX_IndexGrid_button_bearbeiten_title {
            get {
                return ResourceManager.GetString("GALSALIX_IndexGrid_button_bearbeiten_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Löschen ähnelt.
        /// </summary>
        public static string GALSALIX_IndexGrid_button_loeschen_title {
            get {
                return ResourceManager.GetString("GALSALIX_IndexGrid_button_loeschen_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Download ähnelt.
        /// </summary>
        public static string GALSALIX_PanelTitle_Download {
            get {
                return ResourceManager.GetString("GALSALIX_PanelTitle_Download", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Weitere Eingänge ähnelt.
        /// </summary>
        public static string GALSALIX_PanelTitle_Eingaenge {
            get {
                return ResourceManager.GetString("GALSALIX_PanelTitle_Eingaenge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Optional: Person ähnelt.
        /// </summary>
        public static string GALSALIX_PanelTitle_Person {
            get {
                return ResourceManager.GetString("GALSALIX_PanelTitle_Person", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transponder ähnelt.
        /// </summary>
        public static string GALSALIX_PanelTitle_Transponder {
            get {
                return ResourceManager.GetString("GALSALIX_PanelTitle_Transponder", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Upload ähnelt.
        /// </summary>
        public static string GALSALIX_PanelTitle_Upload {
            get {
                return ResourceManager.GetString("GALSALIX_PanelTitle_Upload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aufdruck ähnelt.
        /// </summary>
        public static string GALSALIXViewModel_Aufdruck_Display {
            get {
                return ResourceManager.GetString("GALSALIXViewModel_Aufdruck_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Codierung ähnelt.
        /// </summary>
        public static string GALSALIXViewModel_Codierung_Display {
            get {
                return ResourceManager.GetString("GALSALIXViewModel_Codierung_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DisplayName ähnelt.
        /// </summary>
        public static string GALSALIXViewModel_DisplayName_Display {
            get {
                return ResourceManager.GetString("GALSALIXViewModel_DisplayName_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nachname ähnelt.
        /// </summary>
        public static string GALSALIXViewModel_Nachname_Display {
            get {
                return ResourceManager.GetString("GALSALIXViewModel_Nachname_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorname ähnelt.
        /// </summary>
        public static string GALSALIXViewModel_Vorname_Display {
            get {
                return ResourceManager.GetString("GALSALIXViewModel_Vorname_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Passwort zurücksetzen ähnelt.
        /// </summary>
        public static string button_ResetPassword_title {
            get {
                return ResourceManager.GetString("button_ResetPassword_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei ähnelt.
        /// </summary>
        public static string CACertificateFileUploadViewModel_Datei_Display {
            get {
                return ResourceManager.GetString("CACertificateFileUploadViewModel_Datei_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei ähnelt.
        /// </summary>
        public static string CACertificatesFileViewModel_FileName_Display {
            get {
                return ResourceManager.GetString("CACertificatesFileViewModel_FileName_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aufräumfunktion wird aktuell durchgeführt. Änderungen sind aktuell nicht möglich! ähnelt.
        /// </summary>
        public static string Cleanup_AllDatabasesRunningMessage_Display {
            get {
                return ResourceManager.GetString("Cleanup_AllDatabasesRunningMessage_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle ausführen ähnelt.
        /// </summary>
        public static string Cleanup_Index_CleanupAllDatabase_Button {
            get {
                return ResourceManager.GetString("Cleanup_Index_CleanupAllDatabase_Button", resourceCulture);
            }
        }

        public static string Cleanup_Index_CleanupAllDatabase_PanelTitle {
            get {
                return ResourceManager.GetString("Cleanup_Index_CleanupAllDatabase_PanelTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Aufräumfunktion wurde erfolgreich ausgeführt. ähnelt.
        /// </summary>
        public static string Cleanup_Index_CleanupAllDatabaseSuccess_Message {
            get {
                return ResourceManager.GetString("Cleanup_Index_CleanupAllDatabaseSuccess_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei Ausführung der Aufräumfunktion wird die gesamte LORVENIA Db (Zeiterfassungs-, Personen- und Berechtigungsmanagementdatenbank) gelöscht. ähnelt.
        /// </summary>
        public static string Cleanup_Index_CleanupAllDatabaseWarning_Message {
            get {
                return ResourceManager.GetString("Cleanup_Index_CleanupAllDatabaseWarning_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aufräumfunktion ähnelt.
        /// </summary>
        public static string Cleanup_Index_ViewTitle {
            get {
                return ResourceManager.GetString("Cleanup_Index_ViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unbekannter Fehler beim Download der Datei ähnelt.
        /// </summary>
        public static string CustomCACertificates_DownloadFile_Error_Message {
            get {
                return ResourceManager.GetString("CustomCACertificates_DownloadFile_Error_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zertifikat hochladen ähnelt.
        /// </summary>
        public static string CustomCACertificates_Index_ButtonUpload_Title {
            get {
                return ResourceManager.GetString("CustomCACertificates_Index_ButtonUpload_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eigene CA speichern ähnelt.
        /// </summary>
        public static string CustomCACertificates_Index_ViewTitle {
            get {
                return ResourceManager.GetString("CustomCACertificates_Index_ViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Legen Sie hier die Zertifikatdatei ab oder wählen Sie die Datei per Doppelklick auf das graue Feld von der Festplatte aus. ähnelt.
        /// </summary>
        public static string CustomCACertificates_IndexUploadFile_FileChoose_Desc {
            get {
                return ResourceManager.GetString("CustomCACertificates_IndexUploadFile_FileChoose_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es kann ein Zertifikat im Base64 (PEM) Format oder im binären DER Format hochgeladen werden. ähnelt.
        /// </summary>
        public static string CustomCACertificates_IndexUploadFile_ModalInfoText {
            get {
                return ResourceManager.GetString("CustomCACertificates_IndexUploadFile_ModalInfoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zertifikat upload ähnelt.
        /// </summary>
        public static string CustomCACertificates_IndexUploadFile_PanelTitle_Upload {
            get {
                return ResourceManager.GetString("CustomCACertificates_IndexUploadFile_PanelTitle_Upload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eigene CA speichern ähnelt.
        /// </summary>
        public static string CustomCACertificates_IndexUploadFile_ViewTitle {
            get {
                return ResourceManager.GetString("CustomCACertificates_IndexUploadFile_ViewTitle", resourceCulture);
            }
        }
        
        public static string DataTable_info {
            get {
                return ResourceManager.GetString("DataTable_info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Showing 0 to 0 of 0 entries ähnelt.
        /// </summary>
        public static string DataTable_infoEmpty {
            get {
                return ResourceManager.GetString("DataTable_infoEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die (filtered from _MAX_ total entries) ähnelt.
        /// </summary>
        public static string DataTable_infoFiltered {
            get {
                return ResourceManager.GetString("DataTable_infoFiltered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Show _MENU_ entries ähnelt.
        /// </summary>
        public static string DataTable_lengthMenu {
            get {
                return ResourceManager.GetString("DataTable_lengthMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Erste ähnelt.
        /// </summary>
        public static string DataTable_paginate_first {
            get {
                return ResourceManager.GetString("DataTable_paginate_first", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Letzte ähnelt.
        /// </summary>
        public static string DataTable_paginate_last {
            get {
                return ResourceManager.GetString("DataTable_paginate_last", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nächste ähnelt.
        /// </summary>
        public static string DataTable_paginate_next {
            get {
                return ResourceManager.GetString("DataTable_paginate_next", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorherige ähnelt.
        /// </summary>
        public static string DataTable_paginate_previous {
            get {
                return ResourceManager.GetString("DataTable_paginate_previous", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Search records ähnelt.
        /// </summary>
        public static string DataTable_searchPlaceholder {
            get {
                return ResourceManager.GetString("DataTable_searchPlaceholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No matching records found ähnelt.
        /// </summary>
        public static string DataTable_zeroRecords {
            get {
                return ResourceManager.GetString("DataTable_zeroRecords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leeren ähnelt.
        /// </summary>
        public static string DatatimePicker_clear {
            get {
                return ResourceManager.GetString("DatatimePicker_clear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schließen ähnelt.
        /// </summary>
        public static string DatatimePicker_close {
            get {
                return ResourceManager.GetString("DatatimePicker_close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorherige Stunde ähnelt.
        /// </summary>
        public static string DatatimePicker_decrementHour {
            get {
                return ResourceManager.GetString("DatatimePicker_decrementHour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorherige Minute ähnelt.
        /// </summary>
        public static string DatatimePicker_decrementMinute {
            get {
                return ResourceManager.GetString("DatatimePicker_decrementMinute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nächste Stunde ähnelt.
        /// </summary>
        public static string DatatimePicker_incrementHour {
            get {
                return ResourceManager.GetString("DatatimePicker_incrementHour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nächste Minute ähnelt.
        /// </summary>
        public static string DatatimePicker_incrementMinute {
            get {
                return ResourceManager.GetString("DatatimePicker_incrementMinute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nächstes Jahrhundert ähnelt.
        /// </summary>
        public static string DatatimePicker_nextCentury {
            get {
                return ResourceManager.GetString("DatatimePicker_nextCentury", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nächstes Jahrzehnt ähnelt.
        /// </summary>
        public static string DatatimePicker_nextDecade {
            get {
                return ResourceManager.GetString("DatatimePicker_nextDecade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nächster Monat ähnelt.
        /// </summary>
        public static string DatatimePicker_nextMonth {
            get {
                return ResourceManager.GetString("DatatimePicker_nextMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nächstes Jahr ähnelt.
        /// </summary>
        public static string DatatimePicker_nextYear {
            get {
                return ResourceManager.GetString("DatatimePicker_nextYear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wählen Sie die Stunde ähnelt.
        /// </summary>
        public static string DatatimePicker_pickHour {
            get {
                return ResourceManager.GetString("DatatimePicker_pickHour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wählen Sie die Minute ähnelt.
        /// </summary>
        public static string DatatimePicker_pickMinute {
            get {
                return ResourceManager.GetString("DatatimePicker_pickMinute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorheriges Jahrhundert ähnelt.
        /// </summary>
        public static string DatatimePicker_prevCentury {
            get {
                return ResourceManager.GetString("DatatimePicker_prevCentury", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorheriges Jahrzehnt ähnelt.
        /// </summary>
        public static string DatatimePicker_prevDecade {
            get {
                return ResourceManager.GetString("DatatimePicker_prevDecade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorheriger Monat ähnelt.
        /// </summary>
        public static string DatatimePicker_prevMonth {
            get {
                return ResourceManager.GetString("DatatimePicker_prevMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorheriges Jahr ähnelt.
        /// </summary>
        public static string DatatimePicker_prevYear {
            get {
                return ResourceManager.GetString("DatatimePicker_prevYear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jahrzehnt auswählen ähnelt.
        /// </summary>
        public static string DatatimePicker_selectDecade {
            get {
                return ResourceManager.GetString("DatatimePicker_selectDecade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Monat auswählen ähnelt.
        /// </summary>
        public static string DatatimePicker_selectMonth {
            get {
                return ResourceManager.GetString("DatatimePicker_selectMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeit auswählen ähnelt.
        /// </summary>
        public static string DatatimePicker_selectTime {
            get {
                return ResourceManager.GetString("DatatimePicker_selectTime", resourceCulture);
            }
        }
    }
}
