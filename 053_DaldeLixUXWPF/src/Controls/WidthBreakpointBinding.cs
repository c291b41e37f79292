/*
 * Binding preset that reads WidthBreakpoint one-way from the nearest UXResponsiveUIContainer
 * ancestor, so markup can react to the current width band.
 */
using System.Windows.Data;

namespace DaldeLix.UX.WPF.Controls
{
    public class WidthBreakpointBinding : Binding
    {
        public WidthBreakpointBinding()
        {
            RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor)
            {
                AncestorType = typeof(UXResponsiveUIContainer)
            };
            Path = new System.Windows.PropertyPath(UXResponsiveUIContainer.WidthBreakpointProperty);
            Mode = BindingMode.OneWay;
        }
    }
}
