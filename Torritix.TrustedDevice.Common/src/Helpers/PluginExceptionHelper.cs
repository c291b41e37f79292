using System;
using Torritix.TrustedDevice.Common.Exceptions;

namespace Torritix.TrustedDevice.Common.Helpers
{
    /// <summary>
    /// Runs a plug-in step; an exception it throws is handed to ExceptionCaught (as a PluginException) and the
    /// step's result is then the default value.
    /// </summary>
    public class PluginExceptionHelper<TArgs, TResult>
    {
        private readonly Func<TArgs, TResult> _function;

        public PluginExceptionHelper(Func<TArgs, TResult> function)
        {
            _function = function ?? throw new ArgumentNullException(nameof(function));
        }

        public event EventHandler<PluginException> ExceptionCaught;

        public TResult Execute(TArgs args, string pluginName)
        {
            try
            {
                return _function(args);
            }
            catch (Exception ex)
            {
                ExceptionCaught?.Invoke(this, new PluginException(pluginName, ex));
                return default(TResult);
            }
        }
    }
}
