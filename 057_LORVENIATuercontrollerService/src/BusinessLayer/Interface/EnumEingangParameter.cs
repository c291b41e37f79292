/*
 * Numbers 1 to 4 name entrance parameters, and the default value 0 matches no member.
 */
namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public enum EnumEingangParameter
    {
        VerzoegereAlarmBeiTueroeffnungOhneLeser = 1,
        TuerOeffnungsdauerUeberwachen = 2,
        ZutrittsWiederholVerzoegerung = 3,
        TransponderSchreibstation = 4
    }
}
