namespace Torritix.ModelManagement.Framework.Utilities;

public static class SemaphoreSlimExtensions
{
    /// <summary>
    /// Waits for the semaphore; disposing the result releases it.
    /// </summary>
    public static async Task<IDisposable> EnterAsync(this SemaphoreSlim semaphore, CancellationToken ct = default)
    {
        await semaphore.WaitAsync(ct);
        return new Releaser(semaphore);
    }

    public static IDisposable Enter(this SemaphoreSlim semaphore, CancellationToken ct = default)
    {
        semaphore.Wait(ct);
        return new Releaser(semaphore);
    }

    private sealed class Releaser(SemaphoreSlim semaphore) : IDisposable
    {
        private int _released;

        public void Dispose()
        {
            if (Interlocked.Exchange(ref _released, 1) == 0)
            {
                semaphore.Release();
            }
        }
    }
}

/// <summary>
/// One lock per key: holders of different keys run at the same time, holders of one key one after
/// the other.
/// </summary>
public sealed class KeyedSemaphore<TKey> : IDisposable where TKey : notnull
{
    private readonly Dictionary<TKey, SemaphoreSlim> _semaphores = new();

    public Task<IDisposable> AcquireAsync(TKey key, CancellationToken ct = default)
    {
        SemaphoreSlim semaphore;
        lock (_semaphores)
        {
            if (!_semaphores.TryGetValue(key, out semaphore!))
            {
                _semaphores[key] = semaphore = new SemaphoreSlim(1, 1);
            }
        }
        return semaphore.EnterAsync(ct);
    }

    public void Dispose()
    {
        lock (_semaphores)
        {
            foreach (var semaphore in _semaphores.Values)
            {
                semaphore.Dispose();
            }
            _semaphores.Clear();
        }
    }
}
