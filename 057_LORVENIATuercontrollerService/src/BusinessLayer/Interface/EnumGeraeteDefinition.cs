/*
 * Numbers 1 to 4 name device definitions, and the default value 0 matches no member.
 */
namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public enum EnumGeraeteDefinition
    {
        WandleserMitIOBox = 1,
        Wandleser = 2,
        IOBoxRS485 = 3,
        SchliessZylTuerdrueckerBeschlag = 4
    }
}
