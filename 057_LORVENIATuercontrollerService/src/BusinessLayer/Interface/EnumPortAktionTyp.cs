/*
 * Numbers the port actions that can be switched or monitored. Most values are explicit, and the
 * groups are not listed in numeric order.
 */
namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public enum EnumPortAktionTyp
    {
        PortAusschalten = 0,
        TuerRelaisZeitdauerEinschalten = 1,
        TuerRelaisSequenzEinschalten = 2,
        /// <summary>
        /// Has no explicit value, so it takes the previous member plus one: 2 + 1 = 3.
        /// </summary>
        TuerRelaisDauerfreiEinschalten,
        ZutrittFreiSignalZeitdauerEinschalten = 4,
        ZutrittFreiSignalSequenzEinschalten = 5,
        /// <summary>
        /// Takes the implicit value 5 + 1 = 6.
        /// </summary>
        ZutrittDauerfreiSignalEinschalten,
        ZutrittVerweigertSignalZeitdauerEinschalten = 7,
        ZutrittVerweigertSignalSequenzEinschalten = 8,
        /// <summary>
        /// Takes the implicit value 8 + 1 = 9, so inserting a member above it would shift this
        /// number.
        /// </summary>
        EmaRelaisScharfEinschalten,
        TuerOffenAlarmZeitdauerEinschalten = 10,
        TuerOffenAlarmSequenzEinschalten = 11,
        /// <summary>
        /// Value 18 is listed out of numeric order, which is fine because placement does not change
        /// explicit values.
        /// </summary>
        EmaScharfSingnalisierenEinschalten = 18,
        SabotageAlarmZeitdauerEinschalten = 13,
        SabotageAlarmSequenzEinschalten = 14,
        AlarmZeitdauerEinschalten = 16,
        AlarmSequenzEinschalten = 17,
        PortZeitdauerEinschalten = 19,
        PortSequenzEinschalten = 20,

        CloseRadioConnection = 41,

        LesenAusweis = 101,
        /// <summary>
        /// Takes the implicit value 101 + 1 = 102.
        /// </summary>
        UeberwacheTuerOeffnungUnberechtigt,
        UeberwacheTaster = 106,
        UeberwacheEmaStatus = 302,
        UeberwacheSabotage = 108,
        UeberwacheSabotage2 = 109,
        UeberwachePort = 110,
        UeberwacheEmaMeldelinie = 306,

        FahrstuhlRelaisZeitdauerEinschalten = 31,
        FahrstuhlRelaisDauerfreiEinschalten = 33,

        CardDataWriteSuccessSequenzEinschalten = 205,
        CardDataWriteSuccessZeitdauerEinschalten = 206,
        CardDataWriteFailedSequenzEinschalten = 208,
        CardDataWriteRepeatFailedZeitdauerEinschalten = 209,
    }
}
