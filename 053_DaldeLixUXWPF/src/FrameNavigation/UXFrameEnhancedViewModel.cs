using System;
using System.Windows;
using System.Windows.Input;

using CommunityToolkit.Mvvm.ComponentModel;

using DaldeLix.Common;
using DaldeLix.UX.WPF.FrameNavigation.Interfaces;

using Microsoft;

namespace DaldeLix.UX.WPF.FrameNavigation;

/// <summary>
/// Provides abilities for subscribing to events associated with the navigation methods required to add support for the enhanced navigation view within the frame.
/// </summary>
internal sealed class UXFrameEnhancedViewModel : ObservableObject, IUXFrameEnhancedViewModel, IDisposable
{
    /// <summary>
    /// Provides a interface for navigating plugins as directed by the client program.
    /// </summary>
    private readonly IViewNavigationService _viewNavigationService;

    /// <summary>
    /// Provides a interface for takeover navigation of plugins as directed by the client program.
    /// </summary>
    private readonly ITakeoverViewNavigationService _takeoverViewNavigationService;

    /// <summary>
    /// Provides a interface for managing the displaying of content within the framework's banner.
    /// </summary>
    private readonly IBannerDisplayService _bannerDisplayService;

    /// <summary>
    /// Used to identify the Logger.
    /// </summary>
    private const string LogId = "FrEnVM";

    /// <summary>
    /// Used for this objects logging
    /// </summary>
    private readonly ILog _log;

    /// <summary>
    /// To detect redundant calls.
    /// </summary>
    private bool _disposedValue;

    /// <inheritdoc />
    public ICommand NavigateBackward { get; set; }

    /// <inheritdoc />
    public FrameworkElement? CurrentTakeoverPage { get; set; }

    /// <inheritdoc />
    public FrameworkElement? BackwardNavigationPage { get; set; }

    /// <inheritdoc />
    public FrameworkElement? ForwardNavigationPage { get; set; }

    /// <inheritdoc />
    public FrameworkElement? BannerContent { get; set; }

    /// <inheritdoc />
    public bool NavigateToHomePage { get; set; }

    /// <inheritdoc />
    public bool NavigateForwardToPage { get; set; }

    /// <inheritdoc />
    public bool NavigateBackwardToPage { get; set; }

    /// <inheritdoc />
    public bool ShowTakeover { get; set; }

    /// <inheritdoc />
    public bool CloseTakeover { get; set; }

    /// <inheritdoc />
    public bool ShowBanner { get; set; }

    /// <inheritdoc />
    public bool CloseBanner { get; set; }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="viewNavigationService">Service used for view navigation services</param>
    /// <param name="takeoverViewNavigationService">Service used for takeover view navigation services</param>
    /// <param name="bannerDisplayService">Provides access to the banner display services</param>
    /// <param name="formLogCreator">Used to initialize ILog.</param>
    /// <exception cref="ArgumentNullException">Thrown if any of the parameters are null</exception>
    public UXFrameEnhancedViewModel(IViewNavigationService viewNavigationService,
        ITakeoverViewNavigationService takeoverViewNavigationService,
        IBannerDisplayService bannerDisplayService,
        ILogFactory formLogCreator)
    {
        // create required members
        Requires.NotNull(viewNavigationService, nameof(viewNavigationService));
        // The services are assumed to live at least as long as this view model, which subscribes
        // to their events and unsubscribes only in Dispose.
        Requires.NotNull(takeoverViewNavigationService, nameof(takeoverViewNavigationService));
        Requires.NotNull(bannerDisplayService, nameof(bannerDisplayService));
        Requires.NotNull(formLogCreator, nameof(formLogCreator));

        _viewNavigationService = viewNavigationService;
        _takeoverViewNavigationService = takeoverViewNavigationService;
        _bannerDisplayService = bannerDisplayService;
        _log = formLogCreator.CreateLogger(LogId, typeof(UXFrameEnhancedViewModel));

        // Without the matching unsubscribe in Dispose, the services would keep this view model
        // alive through these handlers.
        _viewNavigationService.NavigateToHomePageEvent += OnNavigateToHomePageEvent;
        _viewNavigationService.NavigateForwardToPageEvent += OnNavigateForwardToPageEvent;
        _viewNavigationService.NavigateBackwardToPageEvent += OnNavigateBackwardToPageEvent;

        _takeoverViewNavigationService.ShowTakeoverEvent += OnShowTakeoverEvent;
        _takeoverViewNavigationService.CloseTakeoverEvent += OnCloseTakeoverEvent;

        _bannerDisplayService.ShowBannerEvent += OnShowBannerEvent;
        _bannerDisplayService.CloseBannerEvent += OnCloseBannerEvent;
    }

    /// <summary>
    /// The flags are auto-properties, so PropertyChanged is raised explicitly by each handler.
    /// They are only ever set to true here. Resetting them is left to whoever reads them.
    /// </summary>
    private void OnNavigateToHomePageEvent(object? sender, IPluginViewInfo info)
    {
        NavigateToHomePage = true;
        OnPropertyChanged(nameof(NavigateToHomePage));
    }

    private void OnNavigateForwardToPageEvent(object? sender, IPluginViewInfo info)
    {
        NavigateForwardToPage = true;
        OnPropertyChanged(nameof(NavigateForwardToPage));
    }

    private void OnNavigateBackwardToPageEvent(object? sender, IPluginViewInfo info)
    {
        NavigateBackwardToPage = true;
        OnPropertyChanged(nameof(NavigateBackwardToPage));
    }

    /// <summary>
    /// The IPluginViewInfo payload is discarded. Only the fact that the event happened is recorded.
    /// </summary>
    private void OnShowTakeoverEvent(object? sender, IPluginViewInfo info)
    {
        ShowTakeover = true;
        OnPropertyChanged(nameof(ShowTakeover));
    }

    private void OnCloseTakeoverEvent(object? sender, EventArgs args)
    {
        CloseTakeover = true;
        OnPropertyChanged(nameof(CloseTakeover));
    }

    /// <summary>
    /// The banner element is not stored. BannerContent is not updated by this handler.
    /// </summary>
    private void OnShowBannerEvent(object? sender, FrameworkElement element)
    {
        ShowBanner = true;
        OnPropertyChanged(nameof(ShowBanner));
    }

    private void OnCloseBannerEvent(object? sender, EventArgs args)
    {
        CloseBanner = true;
        OnPropertyChanged(nameof(CloseBanner));
    }

    /// <summary>
    /// Dispose logic
    /// </summary>
    /// <param name="disposing"></param>
    private void Dispose(bool disposing)
    {
        // Check to see if Dispose has already been called.
        if (!_disposedValue)
        {
            // If disposing equals true, dispose all managed
            // and unmanaged resources.
            if (disposing)
            {
                // Dispose managed resources.
                // Unsubscribe
                _viewNavigationService.NavigateToHomePageEvent -= OnNavigateToHomePageEvent;
                // Every handler attached in the constructor must be detached here. Keep the two
                // lists in step.
                _viewNavigationService.NavigateForwardToPageEvent -= OnNavigateForwardToPageEvent;
                _viewNavigationService.NavigateBackwardToPageEvent -= OnNavigateBackwardToPageEvent;

                _takeoverViewNavigationService.ShowTakeoverEvent -= OnShowTakeoverEvent;
                _takeoverViewNavigationService.CloseTakeoverEvent -= OnCloseTakeoverEvent;

                _bannerDisplayService.ShowBannerEvent -= OnShowBannerEvent;
                _bannerDisplayService.CloseBannerEvent -= OnCloseBannerEvent;
            }

            // This is logged on every first Dispose, including the path where disposing is false.
            _log?.Info("Dispose - UXFrameEnhancedViewModel");

            // Note disposing has been done.
            _disposedValue = true;
        }
    }

    // This code added to correctly implement the disposable pattern.
    public void Dispose()
    {
        // There is no finalizer, so SuppressFinalize has no effect here, and the false path of
        // Dispose(bool) is never taken.
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
