/*
 * Two-way choice between adding and removing a resource; Add is the default zero value.
 */
namespace DaldeLix.UX.WPF.ResourceManager.Enums;

internal enum ResourceAction
{
    Add,
    Remove,
}
