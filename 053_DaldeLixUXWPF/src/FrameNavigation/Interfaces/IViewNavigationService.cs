/*
 * Page navigation contract: each of the four methods takes a page-and-header pair and has a
 * matching event with that pair as payload, covering going home, going back to home, and moving
 * forward or back to a page, alongside a settable NavigateBackward command.
 */
namespace DaldeLix.UX.WPF.FrameNavigation.Interfaces
{
    using System;
    using System.Windows.Input;

    internal interface IViewNavigationService
    {
        ICommand NavigateBackward { get; set; }
        event EventHandler<IPluginViewInfo> NavigateToHomePageEvent;
        event EventHandler<IPluginViewInfo> NavigateBackwardToHomePageEvent;
        event EventHandler<IPluginViewInfo> NavigateForwardToPageEvent;
        event EventHandler<IPluginViewInfo> NavigateBackwardToPageEvent;

        void NavigateToHomePage(IPluginViewInfo pageInfo);
        void NavigateBackwardToHomePage(IPluginViewInfo pageInfo);
        void NavigateForwardToPage(IPluginViewInfo pageInfo);
        void NavigateBackwardToPage(IPluginViewInfo pageInfo);
    }
}
