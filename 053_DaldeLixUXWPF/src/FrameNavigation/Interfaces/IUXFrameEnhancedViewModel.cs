/*
 * Holds the state a frame view works from: element properties for takeover, backward, forward and
 * banner content, boolean flags for home, forward and backward navigation and for showing or
 * closing takeovers and banners, plus a settable backward command.
 */
using System.Windows;
using System.Windows.Input;


namespace DaldeLix.UX.WPF.FrameNavigation.Interfaces
{
    internal interface IUXFrameEnhancedViewModel
    {
        ICommand NavigateBackward { get; set; }

        FrameworkElement CurrentTakeoverPage { get; set; }
        FrameworkElement BackwardNavigationPage { get; set; }
        FrameworkElement ForwardNavigationPage { get; set; }
        FrameworkElement BannerContent { get; set; }

        bool NavigateToHomePage { get; set; }
        bool NavigateForwardToPage { get; set; }
        bool NavigateBackwardToPage { get; set; }

        bool ShowTakeover { get; set; }
        bool CloseTakeover { get; set; }

        bool ShowBanner { get; set; }
        bool CloseBanner { get; set; }
    }
}
