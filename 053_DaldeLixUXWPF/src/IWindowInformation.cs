/*
 * Exposes the reserved window space as a ReservedWindowSpace value.
 */
namespace DaldeLix.UX.WPF
{
    public interface IWindowInformation
    {
        ReservedWindowSpace ReservedWindowSpace { get; }
    }
}
