using System;
using System.Windows;
using System.Windows.Interop;
using CoreWebView2Environment = Microsoft.Web.WebView2.Core.CoreWebView2Environment;
using CoreWebView2HostResourceAccessKind = Microsoft.Web.WebView2.Core.CoreWebView2HostResourceAccessKind;
using CoreWebView2WebMessageReceivedEventArgs = Microsoft.Web.WebView2.Core.CoreWebView2WebMessageReceivedEventArgs;
using WebView2 = Microsoft.Web.WebView2.Wpf.WebView2;

namespace DaldeLix.UX.WPF.Controls;

/// <summary>
/// UXWebView class derived from WebView2
/// </summary>
internal class UXWebView : WebView2
{
    /// <summary>
    /// Holds a single callback; registering a new one replaces the previous one.
    /// </summary>
    private Action<string> action = null;

    /// <summary>
    /// UXWebView constructor
    /// </summary>
    public UXWebView()
    {
        // Handlers are attached in the constructor and removed in Dispose.
        WebMessageReceived += UXWebView_WebMessageReceived;
    }

    private void UXWebView_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs args)
    {
        if (args != null)
        {
            // The message is passed on as JSON text, so a string posted from script arrives
            // quoted.
            InvokeAction(args.WebMessageAsJson);
        }
    }

    /// <summary>
    /// Host Name
    /// </summary>
    public string HostName { get; private set; }

    /// <summary>
    /// URL
    /// </summary>
    public string RelativePath { get; private set; }

    /// <summary>
    /// Host Resource AccessKind
    /// </summary>
    public CoreWebView2HostResourceAccessKind AccessKind { get; private set; }

    /// <summary>
    /// Method to Register action to interact with JavaScript.
    /// </summary>
    /// <param name="callback">callback for dispatcher</param>
    public void RegisterAction(Action<string> callback)
    {
        // Passing null has the same effect as Cleanup.
        action = callback;
    }

    /// <summary>
    /// Method to Cleanup.
    /// </summary>
    public void Cleanup()
    {
        action = null;
    }

    /// <summary>
    /// Method to handle the data received from JavaScript.
    /// </summary>
    /// <param name="data">JSON data</param>
    public void InvokeAction(string data)
    {
        // Messages that arrive with no registered callback are dropped, not queued.
        if (action == null || data == null)
        {
            return;
        }

        // The callback runs on the caller's thread. For web messages this is the thread that
        // raised WebMessageReceived.
        action(data);
    }

    /// <summary>
    /// Overridden method to dispose object UXWebView.
    /// </summary>
    /// <param name="disposing">Boolean value indicating whether disposing has begun.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Unsubscribing before the base dispose stops late messages from reaching a callback
            // that has been cleared.
            WebMessageReceived -= UXWebView_WebMessageReceived;
            if (action != null)
            {
                action = null;
            }
        }

        // The base class is always disposed, including on the finalizer path where disposing is
        // false.
        base.Dispose(disposing);
    }
}
