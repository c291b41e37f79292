/*
 * Chooses whether containers track width: None disables it, PreDefinedResponsiveUI enables it.
 */
namespace DaldeLix.UX.WPF.ResourceManager.Enums
{
    public enum ResponsiveUIType
    {
        None,
        PreDefinedResponsiveUI
    }
}
