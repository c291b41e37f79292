/*
 * Declares a get and set contract for one reference-typed value.
 */
namespace DaldeLix.Common.Interfaces {
    public interface IAsyncDataAccessor<T> where T : class {
        T Get();
        void Set(T value);
    }
}
