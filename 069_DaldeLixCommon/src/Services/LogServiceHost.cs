namespace DaldeLix.Common.Services
{
    using System;
    
    /// <summary>
    /// Allows log messages to be piped out via WCF.
    /// </summary>
    public sealed class LogServiceHost : IDisposable
    {
        #region Private Fields

        /// <summary>
        /// The Wcf host.
        /// </summary>
        private readonly WcfLogServiceHost wcfHost;
        #endregion Private Fields
        #region Public Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="LogServiceHost" /> class.
        /// </summary>
        /// <param name="wcfEndpoint">The WCF endpoint.</param>
        public LogServiceHost(string wcfEndpoint)
        {
            // The WCF host exists only on Windows with a non-empty endpoint; otherwise wcfHost
            // stays null and every method below does nothing.
            if (!string.IsNullOrEmpty(wcfEndpoint) && Platform.Instance.Family == Platform.Family.Windows)
            {
                this.wcfHost = new WcfLogServiceHost(wcfEndpoint);
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public void Dispose()
        {
            // Null when the host was never created; Dispose then does nothing.
            if (this.wcfHost != null)
            {
                this.wcfHost.Dispose();
            }
        }

        /// <summary>
        /// Logs a message.
        /// </summary>
        /// <param name="e">The <see cref="Log.LogEventArgs"/> instance containing the event data.</param>
        public void LogMessage(Log.LogEventArgs e)
        {
            if (this.wcfHost != null)
            {
                this.wcfHost.LogMessage(e);
            }
        }

        /// <summary>
        /// Starts listening for named pipes if there is one and it is configured to do so.
        /// </summary>
        public void Start()
        {
            if (this.wcfHost != null)
            {
                this.wcfHost.Start();
            }
        }

        /// <summary>
        /// Stops sending messages, does not call Dispose though.
        /// </summary>
        public void Stop()
        {
            if (this.wcfHost != null)
            {
                // Stop keeps the host object, so Start can be called again afterwards.
                this.wcfHost.Stop();
            }
        }

        #endregion Public Methods
    }
}
