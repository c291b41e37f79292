/*
 * A plugin that describes a page by its header text and page type.
 */
namespace DaldeLix.UX.WPF
{
    using System;
    using System.Windows;

    public interface IConsolePagePlugin : IConsolePlugin
    {
        string HeaderText { get; }

        Type PageType { get; }
    }
}
