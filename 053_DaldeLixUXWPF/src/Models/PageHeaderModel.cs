/*
 * Holds the settings for the standard page header: the title, optional custom content and whether
 * it shows, and the info icon's click command, visibility and screen-reader text. Every setter
 * goes through SetProperty, which stores the value and raises PropertyChanged only when it differs
 * from the current one.
 */
using System.Windows;
using System.Windows.Input;

using CommunityToolkit.Mvvm.ComponentModel;

using DaldeLix.UX.WPF.Models.Interfaces;

using Microsoft;

namespace DaldeLix.UX.WPF.Models;

/// <summary>
/// Provides a set of data properties used to configure the standard page header.
/// </summary>
public sealed class PageHeaderModel : ObservableObject, IPageHeaderModel
{
    private string _pageTitle;
    private UIElement? _customContent;
    private bool _customContentVisible;
    private ICommand? _infoIconClickCommand;
    private bool _infoIconVisible;
    private string? _infoIconNarration;

    /// <summary>
    /// Initializes a new instance of PageHeaderModel
    /// </summary>
    /// <param name="pageTitle">Title of the page.</param>
    public PageHeaderModel(string pageTitle)
    {
        // A null, empty or whitespace-only title is rejected here, but the PageTitle setter does
        // no such check, so this rule holds only at construction.
        Requires.NotNullOrWhiteSpace(pageTitle, nameof(pageTitle));

        // Set through the property so the backing field gets assigned; no handler can be attached
        // yet, so the change notification raised here reaches no listener.
        PageTitle = pageTitle;
    }

    /// <inheritdoc />
    public string PageTitle
    {
        get => _pageTitle;
        set => SetProperty(ref _pageTitle, value);
    }

    /// <inheritdoc />
    public UIElement? CustomContent
    {
        get => _customContent;
        set => SetProperty(ref _customContent, value);
    }

    /// <inheritdoc />
    public bool CustomContentVisible
    {
        get => _customContentVisible;
        set => SetProperty(ref _customContentVisible, value);
    }

    /// <inheritdoc />
    public ICommand? InfoIconClickCommand
    {
        get => _infoIconClickCommand;
        set => SetProperty(ref _infoIconClickCommand, value);
    }

    /// <inheritdoc />
    public bool InfoIconVisible
    {
        get => _infoIconVisible;
        set => SetProperty(ref _infoIconVisible, value);
    }

    /// <inheritdoc />
    public string? InfoIconNarration
    {
        get => _infoIconNarration;
        set => SetProperty(ref _infoIconNarration, value);
    }
}
