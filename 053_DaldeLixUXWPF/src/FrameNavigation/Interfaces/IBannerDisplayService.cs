/*
 * Declares a banner contract: callers pass a framework element to show or ask for closing, and
 * subscribers receive matching events.
 */
using System;
using System.Windows;

namespace DaldeLix.UX.WPF.FrameNavigation.Interfaces
{
    public interface IBannerDisplayService
    {
        event EventHandler<FrameworkElement> ShowBannerEvent;
        event EventHandler CloseBannerEvent;
        void ShowBanner(FrameworkElement frameworkElement);
        void CloseBanner();
    }
}
