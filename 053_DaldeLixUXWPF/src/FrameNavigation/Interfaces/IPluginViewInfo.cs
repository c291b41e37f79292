/*
 * Pairs a page element with its header model so both travel together through navigation and
 * takeover calls.
 */
using System.Windows;
using DaldeLix.UX.WPF.Models.Interfaces;

namespace DaldeLix.UX.WPF.FrameNavigation.Interfaces
{
    internal interface IPluginViewInfo
    {
        FrameworkElement Page { get; }
        IPageHeaderModel PageHeaderModel { get; }
    }
}
