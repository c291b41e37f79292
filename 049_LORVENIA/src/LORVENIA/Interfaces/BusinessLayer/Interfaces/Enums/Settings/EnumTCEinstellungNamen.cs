/*
 * The only setting name, BerechtigungsManagementActive, is given 0, so it is also the default
 * value.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings
{
    public enum EnumTCEinstellungNamen
    {
        BerechtigungsManagementActive = 0
    }
}
