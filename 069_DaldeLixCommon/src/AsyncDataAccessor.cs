/*
 * Gives one shared accessor per type T whose value flows with the async context: Set stores into a
 * static AsyncLocal, and Get reads it back in the same flow or in later awaited continuations.
 */
using DaldeLix.Common.Interfaces;

namespace DaldeLix.Common
{
    public class AsyncDataAccessor<T>: IAsyncDataAccessor<T> where T : class
    {
        private static readonly Lazy<IAsyncDataAccessor<T>> lazy = new Lazy<IAsyncDataAccessor<T>>(() => new AsyncDataAccessor<T>());
        private static AsyncLocal<T> _asyncLocal = new AsyncLocal<T>();
        public static IAsyncDataAccessor<T> Instance
        {
            get
            {
                return lazy.Value;
            }
        }
        public T? Get()
        {
            // Returns null if Set was never called in this async flow.
            return _asyncLocal.Value;
        }
        public void Set(T value)
        {
            _asyncLocal.Value = value;
        }
    }
}
