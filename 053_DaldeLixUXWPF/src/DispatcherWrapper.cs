/*
 * Runs actions on a WPF dispatcher and logs entry and exit at trace level. It uses the
 * application's dispatcher, or the constructing thread's dispatcher when no Application exists.
 * The constructor subscribes to the dispatcher's UnhandledException event, and the handler marks
 * each such exception as handled and logs it instead of letting it propagate. Dispose removes that
 * subscription.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using DaldeLix.Common;

namespace DaldeLix.UX.WPF;

internal class DispatcherWrapper : IDispatcherWrapper, IDisposable
{
    private readonly Dispatcher _dispatcher;
    private readonly ILog log;
    private bool disposedValue;

    public DispatcherWrapper(ILogFactory formLogCreator)
    {
        Microsoft.Requires.NotNull(formLogCreator, nameof(formLogCreator));

        log = formLogCreator.CreateLogger("DW", typeof(DispatcherWrapper));

        if (Application.Current != null && Application.Current.Dispatcher != null)
        {
            _dispatcher = Application.Current.Dispatcher;
        }
        else
        {
            // CurrentDispatcher belongs to the calling thread, so without an Application this
            // wrapper must be created on the thread that will run the work.
            _dispatcher = Dispatcher.CurrentDispatcher;
        }

        _dispatcher.UnhandledException += _dispatcher_UnhandledException;
    }

    public void Invoke(Action action)
    {
        log?.Trace("Invoke - Enter");
        // This call blocks until the action has run on the dispatcher thread.
        _dispatcher.Invoke(action);
        log?.Trace("Invoke - Exit");
    }

    public void BeginInvoke(Action action)
    {
        log?.Trace("BeginInvoke - Enter");
        // This call queues the action and returns at once, so the Exit trace does not mean the
        // action has run.
        _dispatcher.BeginInvoke(action, []);
        log?.Trace("BeginInvoke - Exit");
    }

    public object Invoke(Delegate method, params object[] args)
    {
        log?.Trace("Invoke - Enter");
        return _dispatcher.Invoke(method, args);
    }

    public DispatcherOperation InvokeAsync(Action callback)
    {
        log?.Trace("InvokeAsync - Enter");
        return _dispatcher.InvokeAsync(callback);
    }

    private void _dispatcher_UnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
    {
        Exception ex = e.Exception;
        e.Handled = true;
        log?.Error(ex, "_dispatcher_UnhandledException - Unhandled Exception");
    }

    /// <summary>
    /// disposedValue makes repeated calls do nothing; the handler is detached only when disposing
    /// is true.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                _dispatcher.UnhandledException -= _dispatcher_UnhandledException;
            }

            log?.Info("Dispose - DispatcherWrapper");
            disposedValue = true;
        }
    }

    public void Dispose()
    {
        // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }

}
