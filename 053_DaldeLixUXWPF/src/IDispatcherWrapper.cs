namespace DaldeLix.UX.WPF
{
    using System;
    using System.Windows.Threading;

    /// <summary>
    /// Interface to allow plugins to access the Dispatcher. This allows the Dispatcher to be
    /// accessed when the plugin is in a different process.
    /// </summary>
    public interface IDispatcherWrapper
    {
        void Invoke(Action action);

        /// <summary>Sends an operation to the Dispatcher and returns far more quickly than Invoke().</summary>
        /// <param name="action">The action to take.</param>
        void BeginInvoke(Action action);

        object Invoke(Delegate method, params object[] args);

        DispatcherOperation InvokeAsync(Action callback);
    }
}
