namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ZTResourceModelText {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ZTResourceModelText() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.ZTResourceModelText", typeof(ZTResourceModelText).Assembly);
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignis ähnelt.
        /// </summary>
        public static string QML_Message_EreignisDefaultText {
            get {
                return ResourceManager.GetString("QML_Message_EreignisDefaultText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Automatik ähnelt.
        /// </summary>
        public static string QMLForm_ControlAutomatic_DisplayText {
            get {
                return ResourceManager.GetString("QMLForm_ControlAutomatic_DisplayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zurücksetzen ähnelt.
        /// </summary>
        public static string QMLForm_ControlClear_DisplayText {
            get {
                return ResourceManager.GetString("QMLForm_ControlClear_DisplayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Home ähnelt.
        /// </summary>
        public static string QMLForm_ControlHome_DisplayText {
            get {
                return ResourceManager.GetString("QMLForm_ControlHome_DisplayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Info ähnelt.
        /// </summary>
        public static string QMLForm_ControlInfo_DisplayText {
            get {
                return ResourceManager.GetString("QMLForm_ControlInfo_DisplayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Manuell ähnelt.
        /// </summary>
        public static string QMLForm_ControlManual_DisplayText {
            get {
                return ResourceManager.GetString("QMLForm_ControlManual_DisplayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nein ähnelt.
        /// </summary>
        public static string QMLForm_ControlNo_DisplayText {
            get {
                return ResourceManager.GetString("QMLForm_ControlNo_DisplayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ok ähnelt.
        /// </summary>
        public static string QMLForm_ControlOk_DisplayText {
            get {
                return ResourceManager.GetString("QMLForm_ControlOk_DisplayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ja ähnelt.
        /// </summary>
        public static string QMLForm_ControlYes_DisplayText {
            get {
                return ResourceManager.GetString("QMLForm_ControlYes_DisplayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schreibvorgang fehlgeschlagen ähnelt.
        /// </summary>
        public static string QMLForm_WriteDordalix_WriteFailed_DisplayText {
            get {
                return ResourceManager.GetString("QMLForm_WriteDordalix_WriteFailed_DisplayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cloudtime ähnelt.
        /// </summary>
        public static string UserInterfaceStyleParameterGet_Source_Cloudtime_DisplayText {
            get {
                return ResourceManager.GetString("UserInterfaceStyleParameterGet_Source_Cloudtime_DisplayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Default ähnelt.
        /// </summary>
        public static string UserInterfaceStyleParameterGet_Source_Default_DisplayText {
            get {
                return ResourceManager.GetString("UserInterfaceStyleParameterGet_Source_Default_DisplayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RFIDEagle2 ähnelt.
        /// </summary>
        public static string UserInterfaceStyleParameterGet_Source_Device_DisplayText {
            get {
                return ResourceManager.GetString("UserInterfaceStyleParameterGet_Source_Device_DisplayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Hardwareservice ist nicht gestartet. Bitte versuchen Sie es später ähnelt.
        /// </summary>
        public static string ZeiterfassungscontrollerService_Scan_HardwareServiceNotRunning {
            get {
                return ResourceManager.GetString("ZeiterfassungscontrollerService_Scan_HardwareServiceNotRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler beim Setzen der Parameter ähnelt.
        /// </summary>
        public static string ZEParameterGetHandler_GetAll_Failed {
            get {
                return ResourceManager.GetString("ZEParameterGetHandler_GetAll_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler beim Setzen der Parameter ähnelt.
        /// </summary>
        public static string ZEParameterSaveHandler_SaveAll_Failed {
            get {
                return ResourceManager.GetString("ZEParameterSaveHandler_SaveAll_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler beim Löschen des logo ähnelt.
        /// </summary>
        public static string ZTCorporateIdentityLogoDeleteHandler_Delete_Failed {
            get {
                return ResourceManager.GetString("ZTCorporateIdentityLogoDeleteHandler_Delete_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler beim Holen der Dateiverzeichnis ähnelt.
        /// </summary>
        public static string ZTCorporateIdentityLogoGetHandler_GetDirectoryPath_Failed {
            get {
                return ResourceManager.GetString("ZTCorporateIdentityLogoGetHandler_GetDirectoryPath_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cloudtime ähnelt.
        /// </summary>
        public static string ZTCorporateIdentityLogoGetHandler_Source_Cloudtime_DisplayText {
            get {
                return ResourceManager.GetString("ZTCorporateIdentityLogoGetHandler_Source_Cloudtime_DisplayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Default ähnelt.
        /// </summary>
        public static string ZTCorporateIdentityLogoGetHandler_Source_Default_DisplayText {
            get {
                return ResourceManager.GetString("ZTCorporateIdentityLogoGetHandler_Source_Default_DisplayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RFIDEagle2 ähnelt.
        /// </summary>
        public static string ZTCorporateIdentityLogoGetHandler_Source_Device_DisplayText {
            get {
                return ResourceManager.GetString("ZTCorporateIdentityLogoGetHandler_Source_Device_DisplayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler beim Holen des Standard logo image dateipfad ähnelt.
        /// </summary>
        public static string ZTCorporateIdentityLogopathGetHandler_GetDefaultLogoFilePath_Failed {
            get {
                return ResourceManager.GetString("ZTCorporateIdentityLogopathGetHandler_GetDefaultLogoFilePath_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler beim Holen des logo image dateipfad ähnelt.
        /// </summary>
        public static string ZTCorporateIdentityLogopathGetHandler_GetFilePath_Failed {
            get {
                return ResourceManager.GetString("ZTCorporateIdentityLogopathGetHandler_GetFilePath_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Ausgangsdatei enthält nicht das erwartete Inhaltsformat ähnelt.
        /// </summary>
        public static string ZTCorporateIdentityLogoUploadHandler_Upload_Contentype_Exception {
            get {
                return ResourceManager.GetString("ZTCorporateIdentityLogoUploadHandler_Upload_Contentype_Exception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler beim Hochladen des logo ähnelt.
        /// </summary>
        public static string ZTCorporateIdentityLogoUploadHandler_Upload_Failed {
            get {
                return ResourceManager.GetString("ZTCorporateIdentityLogoUploadHandler_Upload_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Obergrenze von 200 KB in Dateigröße überschritten ähnelt.
        /// </summary>
        public static string ZTCorporateIdentityLogoUploadHandler_Upload_FileSize_Exception {
            get {
                return ResourceManager.GetString("ZTCorporateIdentityLogoUploadHandler_Upload_FileSize_Exception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die filecontenttype wert fehlt. ähnelt.
        /// </summary>
        public static string ZTCorporateIdentityLogoUploadHandler_UploadBase64_Error_FileContentTypeMissing {
            get {
                return ResourceManager.GetString("ZTCorporateIdentityLogoUploadHandler_UploadBase64_Error_FileContentTypeMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fileencoding argument ist nicht in base64. ähnelt.
        /// </summary>
        public static string ZTCorporateIdentityLogoUploadHandler_UploadBase64_Error_FileEncodingMissing {
            get {
                return ResourceManager.GetString("ZTCorporateIdentityLogoUploadHandler_UploadBase64_Error_FileEncodingMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler beim Hochladen des logo ähnelt.
        /// </summary>
        public static string ZTCorporateIdentityLogoUploadHandler_UploadBase64_Failed {
            get {
                return ResourceManager.GetString("ZTCorporateIdentityLogoUploadHandler_UploadBase64_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Öffentlicher Schlüssel fehlt ähnelt.
        /// </summary>
        public static string ZWMBusinessService_VerifyBuffer_Error_PublicKeyMissing {
            get {
                return ResourceManager.GetString("ZWMBusinessService_VerifyBuffer_Error_PublicKeyMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Pfad zum öffentlichen Schlüssel wurde auf dem Server nicht korrekt angegeben. ähnelt.
        /// </summary>
        public static string ZWMBusinessService_VerifyBuffer_Error_PublicKeySettingMissing {
            get {
                return ResourceManager.GetString("ZWMBusinessService_VerifyBuffer_Error_PublicKeySettingMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unbekannter Fehler ähnelt.
        /// </summary>
        public static string ZWMBusinessService_VerifyBuffer_Error_Unknown {
            get {
                return ResourceManager.GetString("ZWMBusinessService_VerifyBuffer_Error_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei ist nicht signiert ähnelt.
        /// </summary>
        public static string ZWMBusinessService_VerifyBuffer_Error_UploadedFileNotSigned {
            get {
                return ResourceManager.GetString("ZWMBusinessService_VerifyBuffer_Error_UploadedFileNotSigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei ist signiert ähnelt.
        /// </summary>
        public static string ZWMBusinessService_VerifyBuffer_Error_UploadedFileSigned {
            get {
                return ResourceManager.GetString("ZWMBusinessService_VerifyBuffer_Error_UploadedFileSigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler bei der Verifizierung ähnelt.
        /// </summary>
        public static string ZWMBusinessService_VerifyBuffer_Error_VerifyKeyFailed {
            get {
                return ResourceManager.GetString("ZWMBusinessService_VerifyBuffer_Error_VerifyKeyFailed", resourceCulture);
            }
        }
    }
}
