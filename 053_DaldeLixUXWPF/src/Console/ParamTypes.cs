/*
 * Three parameter states. InValid is the zero default, so an unset value reads as invalid.
 */
namespace DaldeLix.UX.WPF.Console
{
    public enum ParamTypes
    {
        InValid,
        Encoded,
        UnEncoded,
    }
}
