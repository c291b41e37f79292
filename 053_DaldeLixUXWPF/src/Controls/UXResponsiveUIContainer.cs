/*
 * Sorts the width of a content host into one of seven breakpoint bands and exposes the band as a
 * read-only, inheritable attached property. When responsive UI is enabled at construction, each
 * width change adds the side borders of the nearest UXWindow ancestor to the new width.
 * EvaluateWidth then maps that sum to a band, and ResponsiveUIContainerChangedEvent is raised only
 * when the band differs from the previous one. The border sum is cached and is refreshed only on
 * the first width change or after the high-contrast setting flips.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DaldeLix.UX.WPF.ResourceManager;
using DaldeLix.UX.WPF.ResourceManager.Enums;

namespace DaldeLix.UX.WPF.Controls
{
    public class UXResponsiveUIContainer : ContentControl
    {
        #region Constants

        //Breakpoints are defined based on post-scaled pixels (the same values as are retrieved from a Window's ActualWidth property).
        private const double SmallWidthBreakpoint = 640.0d;
        private const double MediumWidthBreakpoint = 960.0d;
        private const double LargeWidthBreakpoint = 1132.0d;
        private const double ExtraLargeWidthBreakpoint = 1440.0d;
        private const double DoubleExtraLargeWidthBreakpoint = 1920.0d;
        private const double TripleExtraLargeWidthBreakpoint = 2560.0d;

        #endregion

        #region Attached Properties

        /// <summary>
        /// An attached property representing the relative width of the parent containing the content.  This is smarter than the universal "Small, Medium Large" break points and is recommended by design.
        /// </summary>
        private static readonly DependencyPropertyKey WidthBreakpointPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly("WidthBreakpoint", typeof(WidthBreakpoints?), typeof(UXResponsiveUIContainer),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// An attached property representing the relative width of the parent containing the content.  This is smarter than the universal "Small, Medium Large" break points and is recommended by design.
        /// </summary>
        public static readonly DependencyProperty WidthBreakpointProperty = WidthBreakpointPropertyKey.DependencyProperty;
        #endregion

        #region Attached Property Accessors

        /// <summary>
        /// Instance wrapper used by the size handler. Writes go through the private key because the
        /// property is registered read-only, so calling SetValue with the public property would
        /// throw.
        /// </summary>
        private WidthBreakpoints? WidthBreakpoint
        {
            get { return GetWidthBreakpoint(this); }
            set { SetWidthBreakpoint(this, value); }
        }

        private static void SetWidthBreakpoint(UXResponsiveUIContainer element, WidthBreakpoints? value)
        {
            element.SetValue(WidthBreakpointPropertyKey, value);
        }

        /// <summary>
        /// Sum of the enclosing UXWindow's left and right border widths, or 0 when no such ancestor
        /// is found. It is added to the container width before the width is sorted into a band.
        /// </summary>
        private double UXWindowLeftAndRighBorderThickness;

        /// <summary>
        /// Returns null until the first width change has been sorted into a band. It stays null if
        /// the constructor skipped subscribing.
        /// </summary>
        public static WidthBreakpoints? GetWidthBreakpoint(UXResponsiveUIContainer element)
        {
            return (WidthBreakpoints?)element.GetValue(WidthBreakpointProperty);
        }

        #endregion

        #region Events & Event Handlers

        public event EventHandler<ResponsiveUIContainerChangedEventArgs> ResponsiveUIContainerChangedEvent;

        #endregion

        public UXResponsiveUIContainer()
        {
            IsTabStop = false;
            // With ResponsiveUIType.None no handler is attached, so the breakpoint is never
            // computed and the change event never fires.
            if (ResourceManager.ResourceManager.CurrentResponsiveUIType != ResponsiveUIType.None)
            {
                WeakEventManager<FrameworkElement, SizeChangedEventArgs>.AddHandler(this, "SizeChanged", UXResponsiveUIContainer_SizeChanged);
            }
        }

        /// <summary>
        /// Last high-contrast value seen; null means the border sum has not been computed yet.
        /// </summary>
        private bool? isHighContrast;

        private void UXResponsiveUIContainer_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Captured before EvaluateWidth overwrites the property, so the comparison below can
            // detect a band change.
            var oldWidthBreakpoint = WidthBreakpoint;
            if (e.WidthChanged)
            {
                // The visual-tree search runs only on the first width change or when the
                // high-contrast setting differs from the cached one. Otherwise the cached border
                // sum is reused, so a container not yet inside a UXWindow at its first width
                // change keeps a sum of 0.
                if (!isHighContrast.HasValue || UXSystemParameters.Instance.HighContrast != isHighContrast)
                {
                    isHighContrast = UXSystemParameters.Instance.HighContrast;
                    var uxWindow = Controls.WPF.Utilities.Utilities.FindVisualParent<UXWindow>(this);
                    UXWindowLeftAndRighBorderThickness = uxWindow != null ? uxWindow.BorderThickness.Left + uxWindow.BorderThickness.Right : 0;
                }

                EvaluateWidth(e.NewSize.Width + UXWindowLeftAndRighBorderThickness);
                if (oldWidthBreakpoint != WidthBreakpoint)
                {
                    var eventArgs = new ResponsiveUIContainerChangedEventArgs();
                    eventArgs.WidthBreakpoint = WidthBreakpoint;
                    // Always true inside this branch, since the event is raised only when the band
                    // changed.
                    eventArgs.WidthBreakpointChanged = oldWidthBreakpoint != WidthBreakpoint;
                    RaiseSizeChangedEvent(eventArgs);
                }
            }
        }

        private void RaiseSizeChangedEvent(ResponsiveUIContainerChangedEventArgs responsiveUIContainerChangedEventArgs)
        {
            // Copied into a local before the null check, so a handler removed between the check
            // and the call cannot cause a null invocation.
            var eventHandler = ResponsiveUIContainerChangedEvent;
            if (eventHandler != null)
            {
                eventHandler(this, responsiveUIContainerChangedEventArgs);
            }

        }

        /// <summary>
        /// Each constant is the inclusive lower bound of its band and the exclusive upper bound of
        /// the band below. For example, a 1000-pixel container in a window with 1-pixel side
        /// borders gives 1002, which is at least 960 and below 1132, so the band is Medium. A width
        /// of exactly 1440 falls in ExtraLarge.
        /// </summary>
        private void EvaluateWidth(double width)
        {
            if (width < SmallWidthBreakpoint)
            {
                WidthBreakpoint = WidthBreakpoints.ExtraSmall;
            }
            else if (width >= SmallWidthBreakpoint && width < MediumWidthBreakpoint)
            {
                WidthBreakpoint = WidthBreakpoints.Small;
            }
            else if (width >= MediumWidthBreakpoint && width < LargeWidthBreakpoint)
            {
                WidthBreakpoint = WidthBreakpoints.Medium;
            }
            else if (width >= LargeWidthBreakpoint && width < ExtraLargeWidthBreakpoint)
            {
                WidthBreakpoint = WidthBreakpoints.Large;
            }
            else if (width >= ExtraLargeWidthBreakpoint && width < DoubleExtraLargeWidthBreakpoint)
            {
                WidthBreakpoint = WidthBreakpoints.ExtraLarge;
            }
            else if (width >= DoubleExtraLargeWidthBreakpoint && width < TripleExtraLargeWidthBreakpoint)
            {
                WidthBreakpoint = WidthBreakpoints.DoubleExtraLarge;
            }
            else if (width >= TripleExtraLargeWidthBreakpoint)
            {
                WidthBreakpoint = WidthBreakpoints.TripleExtraLarge;
            }
        }
    }
}
