/*
 * Takeover contract: ShowTakeover takes a page-and-header pair and its show event carries that
 * same type, while closing takes no argument and its event carries none.
 */
namespace DaldeLix.UX.WPF.FrameNavigation.Interfaces
{
    using System;

    internal interface ITakeoverViewNavigationService
    {
        void ShowTakeover(IPluginViewInfo pageInfo);
        event EventHandler<IPluginViewInfo> ShowTakeoverEvent;
        void CloseTakeover();
        event EventHandler CloseTakeoverEvent;
    }
}
