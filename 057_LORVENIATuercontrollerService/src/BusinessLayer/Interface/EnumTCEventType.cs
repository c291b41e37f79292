/*
 * Numbers the events the controller reports, grouped by area. Every value is explicit, so the
 * order of the listing sets no number.
 */
namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public enum EnumTCEventType
    {
        // Zutritt
        ZutrittFreigeben = 0,
        ZutrittVerweigern = 1,
        TuerGeoeffnet = 3,
        TuerGeschlossen = 5,
        TuerAlarmEin = 6,
        TuerAlarmAus = 7,
        /// <summary>
        /// Value 4 is listed after 7, and TuerFreigebenTaster holds 2, so values 0 to 9 are all
        /// used despite the order.
        /// </summary>
        TuerUeberwachungTimeout = 4,
        TuerFreigebenTaster = 2,
        TuerDauerfreiEin = 8,
        TuerDauerfreiAus = 9,
        SabotageKontaktGeoeffnet = 20,
        SabotageKontaktGeschlossen = 21,
        SabotageAlarmEin = 22,
        SabotageAlarmAus = 23,

        //HardwareModule
        ModulBoot = 24,
        ModulOnline = 25,
        EmaStatusGeschlossen = 26,
        EmaStatusGeoeffnet = 27,
        EmaMeldelinieGeschlossen = 28,
        EmaMeldelinieGeoeffnet = 29,

        //persistente Systemmeldung
        BerechtigungsprofilUpdate = 40,

        // Transponder schreiben
        WriteCardDataFailed = 50,
        WriteCardDataSuccess = 51,
    }
}
