namespace LORVENIA.Base.Service.Globals;

/// <summary>
/// Globale Konstanten-Klasse, die von der .net-Anwendungen eingebundet werden kann, um gemeinsam verwendete Konstanten an einer zentralen stelle zu hinterlegen.
/// </summary>
public static class GlobalConst
{
    public const string BerechtigungsManagerLoginName = "Berechtigungs-Manager";
    public const string ExperteLoginName = "Experte";

    /// <summary>
    /// Token strings are compared by other services, so a change here must be matched on every
    /// side.
    /// </summary>
    public const string ZeiterfassungsgeraetTServiceToken = "ZT@cloudtime.TService";
    public const string TuercontrollergeraetTServiceToken = "TC@cloudtime.TService";
    public static string LoggerNameWebApp = "LORVENIA.Devicecontroller.WebApp";
    public static string LoggerNameService = "LORVENIA.Devicecontroller.Service";
    public static string LoggerNameHardwareDebug = "LORVENIA.HAL.Hardware";
    public static string LoggerNameEreignisse = "LORVENIA.HAL.Ereignisse";
    /// <summary>
    /// Without fractions of a second; SortDateTimeFormat below keeps all seven digits so that
    /// ordinal string order matches time order.
    /// </summary>
    public static string EreignisLogDateTimeFormat = "yyyy-MM-ddTHH:mm:ss";
    public static string SortDateTimeFormat = "yyyy-MM-ddTHH:mm:ss.fffffff";
    public static string EreignisDisplayDateTimeFormat = "dd.MM.yyyy HH:mm:ss";
    public static string AuthServiceToken = "Authentication.Service.v1";
    public static string EnvironmentVariablePathName = "ctihomedir";
    /// <summary> 
    /// servicetoken des Zeit-Web-Managers 
    /// </summary>
    public static string ZWMServiceToken = "ZW.Service.v1";

    public static string DataHubServiceCategory = "DataHub.Default.Category";
    /// <summary>
    /// Für Adressvalidierung und Länderdaten
    /// </summary>
    public static string DataHubWebAppServiceCategory = "DataHub.WebApp";
    /// <summary> 
    /// Using property service category for zonenkalendermanager 
    /// </summary>
    public static string ZKMServiceCategory = "ZK.Service";
    /// <summary> 
    /// Using property service category for Zeitwirtschaftsmanager 
    /// </summary>
    public static string ZWMServiceCategory = "ZW.Service";

    /// <summary>
    /// servicetoken des Notification-Managers
    /// </summary>
    public static string NotificationServiceToken = "Notification.Service.v1";

    /// <summary>
    /// The limits below are plain static fields and not const, so they can be changed at runtime
    /// and are read at each use.
    /// </summary>
    public static int MaxAnzahlGetEreignisse = 100;
    public static int MaxAnzahlEreignisse = 20000;
    /// <summary>
    /// Age limit in days for events; 90 means events older than about three months fall under this
    /// limit.
    /// </summary>
    public static int DeleteEreignisseOlderThanDaysLimit = 90;

    public static int MaxLogfileDays = 30;

    //HttpClient Name
    public static string DisabledSslValidationHttpClientName = "DisabledSslValidationHttpClient";

    public static string RenbetixDefaultHttpClientName = "RenbetixHttpClientName";
}
