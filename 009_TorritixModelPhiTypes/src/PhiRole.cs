/*
 * Speaker roles for chat entries; ValidateHistory accepts any declared member, None included.
 */
namespace Torritix.Model.Phi.Types
{
    public enum PhiRole
    {
        None,
        System,
        User,
        Assistant
    }
}
