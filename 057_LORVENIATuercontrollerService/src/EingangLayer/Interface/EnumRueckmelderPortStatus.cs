/*
 * Port states, with Geoeffnet as 0 and the default, and Geschlossen as 1.
 */
namespace LORVENIA.Tuercontroller.Service.EingangLayer.Interface
{
    public enum EnumRueckmelderPortStatus
    {
        Geoeffnet = 0,
        Geschlossen = 1
    }
}
