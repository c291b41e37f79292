using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Torritix.TrustedDevice.Common.Helpers
{
    /// <summary>
    /// Runs an operation again after an exception of one of the given types (or derived from one), waiting the
    /// interval between the tries, until it succeeds or the timeout has passed; then the last exception is thrown.
    /// Other exceptions are thrown at once.
    /// </summary>
    public static class Retry
    {
        public static T OnExceptions<T>(Func<T> operation, TimeSpan interval, TimeSpan timeout, IEnumerable<Type> exceptionTypes)
        {
            if (operation == null)
            {
                throw new ArgumentNullException(nameof(operation));
            }

            var retryOn = exceptionTypes?.ToList() ?? new List<Type>();
            var deadline = DateTime.UtcNow + timeout;
            while (true)
            {
                try
                {
                    return operation();
                }
                catch (Exception e) when (retryOn.Any(t => t.IsInstanceOfType(e)) && DateTime.UtcNow + interval < deadline)
                {
                    Thread.Sleep(interval);
                }
            }
        }

        public static void OnExceptions(Action operation, TimeSpan interval, TimeSpan timeout, IEnumerable<Type> exceptionTypes)
        {
            if (operation == null)
            {
                throw new ArgumentNullException(nameof(operation));
            }

            OnExceptions(() =>
            {
                operation();
                return true;
            }, interval, timeout, exceptionTypes);
        }
    }
}
