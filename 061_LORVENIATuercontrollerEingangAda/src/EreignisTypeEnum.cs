using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;

namespace LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter
{
    /// <summary>
    /// The event types the entrance adapters log. Each is stored as TCEventModel.EventType and read
    /// back as <see cref="EnumTCEventType"/>, so every member carries the value of the door
    /// controller event it stands for.
    /// </summary>
    public enum EreignisTypeEnum
    {
        Zutritt_gueltig = (int)EnumTCEventType.ZutrittFreigeben,
        Ereignis_AccesgrantedNormal = (int)EnumTCEventType.ZutrittFreigeben,
        Ereignis_AccessdeniedNormal = (int)EnumTCEventType.ZutrittVerweigern,
        ZutrittLeserVerweigert = (int)EnumTCEventType.ZutrittVerweigern,
        TuerEntlasten = (int)EnumTCEventType.TuerFreigebenTaster,
        DigitalIn_geoeffnet = (int)EnumTCEventType.TuerGeoeffnet,
        SoftwareMeldung_TueroeffenAlarm = (int)EnumTCEventType.TuerUeberwachungTimeout,
        DigitalIn_geschlossen = (int)EnumTCEventType.TuerGeschlossen,
        SoftwareMeldung_AlarmEin = (int)EnumTCEventType.TuerAlarmEin,
        SoftwareMeldung_AlarmEnde = (int)EnumTCEventType.TuerAlarmAus,
        PA_Dauerfreigabe = (int)EnumTCEventType.TuerDauerfreiEin,
        PA_Reset_Dauerfreigabe = (int)EnumTCEventType.TuerDauerfreiAus,
        SabotageErkannt = (int)EnumTCEventType.SabotageKontaktGeoeffnet,
        SabotageBeendet = (int)EnumTCEventType.SabotageKontaktGeschlossen,
        AlarmSabotage = (int)EnumTCEventType.SabotageAlarmEin,
        AlarmSabotageSchluss = (int)EnumTCEventType.SabotageAlarmAus,
        Ereignis_HardwareLesererxneustart = (int)EnumTCEventType.ModulBoot,
        // The EMA status module logs Scharf when the status contact opens and Unscharf when it
        // closes; the EMA is armed while the contact is closed.
        Scharf = (int)EnumTCEventType.EmaStatusGeoeffnet,
        Unscharf = (int)EnumTCEventType.EmaStatusGeschlossen,
        EMAscharfDurchTransponder = (int)EnumTCEventType.EmaStatusGeschlossen,
        EMAunscharfDurchTransponder = (int)EnumTCEventType.EmaStatusGeoeffnet,
        PA_Notaus_stop = (int)EnumTCEventType.EmaMeldelinieGeschlossen,
        PA_Notaus_start = (int)EnumTCEventType.EmaMeldelinieGeoeffnet,
        WritingFailed = (int)EnumTCEventType.WriteCardDataFailed,
        WriteSuccesful = (int)EnumTCEventType.WriteCardDataSuccess,
    }
}
