/*
 * Disposable application contract. It exposes the product registry key and the data directory,
 * starts asynchronously and stops synchronously. It raises an event when plugins have loaded.
 */
namespace DaldeLix.UX.WPF
{
    using System;
    using System.Threading.Tasks;
    using DaldeLix.UX.WPF.Dialogs.WPF;
    using Microsoft.Win32;

    /// <summary>
    /// Provides base form WPF application functionality
    /// </summary>
    public interface IFormApplication : IDisposable
    {
        event EventHandler? PluginsLoadedEvent;

        string ProductRegKey { get; }

        RegistryKey RegKeyAppProduct { get; }

        string ConsoleDataDirectory { get; }

        Task StartAsync();

        void Stop();
    }
}
