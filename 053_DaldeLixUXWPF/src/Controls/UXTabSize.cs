/*
 * Tab sizing mode: Default, Small or Stretch.
 */
namespace DaldeLix.UX.WPF.Controls
{
    public enum UXTabSize
    {
        Default,
        Small,
        Stretch
    }
}
