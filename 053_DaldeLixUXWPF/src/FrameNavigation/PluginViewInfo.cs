using System.Windows;

using DaldeLix.UX.WPF.FrameNavigation.Interfaces;
using DaldeLix.UX.WPF.Models.Interfaces;

using Microsoft;

namespace DaldeLix.UX.WPF.FrameNavigation;

/// <summary>
/// Used to encapsulate data for forward/backward navigation and takeover requests.
/// </summary>
internal class PluginViewInfo : IPluginViewInfo
{
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="page">The page that should be displayed</param>
    /// <param name="pageHeaderModel">The page's header model</param>
    /// <exception cref="ArgumentNullException">Thrown if any of the parameters are null</exception>
    public PluginViewInfo(FrameworkElement page, IPageHeaderModel pageHeaderModel)
    {
        // Both values are required so that navigation consumers can use Page and PageHeaderModel
        // without null checks.
        Requires.NotNull(page, nameof(page));
        Requires.NotNull(pageHeaderModel, nameof(pageHeaderModel));

        // The references are kept as given and are not copied, so later changes to the header
        // model are visible through this object.
        Page = page;
        PageHeaderModel = pageHeaderModel;
    }

    /// <summary>
    /// Gets the page that should be displayed
    /// </summary>
    public FrameworkElement Page { get; }

    /// <summary>
    /// Gets the page's header model
    /// </summary>
    public IPageHeaderModel PageHeaderModel { get; }
}
