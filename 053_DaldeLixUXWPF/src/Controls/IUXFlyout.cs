/*
 * Internal contract for a flyout with an open state, height and width.
 */
namespace DaldeLix.UX.WPF.Controls
{
    internal interface IUXFlyout
    {
        bool IsOpen { get; set; }

        double Height { get; set; }

        double Width { get; set; }
    }
}
