/*
 * Records one step of page navigation: the page plugin, the page type and whether the plugin is a
 * take-over plugin, all settable after construction.
 */
namespace DaldeLix.UX.WPF
{
  using System;

#pragma warning disable CS8618
    internal class NavigationStackInstance
  {
    public NavigationStackInstance(IConsolePagePlugin consolePagePlugin, Type pageType, bool isTakeOverPlugin)
    {
      PageType = pageType;
      ConsolePagePlugin = consolePagePlugin;
      IsTakeOverPlugin = isTakeOverPlugin;
    }
    public Type PageType { get; set; }

    public IConsolePagePlugin ConsolePagePlugin { get; set; }

    public bool IsTakeOverPlugin { get; set; }
  }
}
