/*
 * Resource set choice; Default is zero, so an unset value equals Default.
 */
namespace DaldeLix.UX.WPF.ResourceManager.Enums;

public enum ResourceVersion
{
    Default,
    Cyberel,
}
