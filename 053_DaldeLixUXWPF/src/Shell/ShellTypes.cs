namespace DaldeLix.UX.WPF
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading;
    using System.Windows.Input;
    using System.Windows.Threading;
    using DaldeLix.Common;
    using DaldeLix.UX.WPF.Console.LaunchTypes;

    /// <summary>
    /// The space a window keeps free along its edges (in device-independent units).
    /// </summary>
    public sealed class ReservedWindowSpace
    {
        public double Left { get; set; }

        public double Top { get; set; }

        public double Right { get; set; }

        public double Bottom { get; set; }
    }

    /// <summary>
    /// A page was shown in the console: its title, and whether it is the home page.
    /// </summary>
    public class PageNavigatedEventArgs : EventArgs
    {
        public PageNavigatedEventArgs(string pageTitle, bool isHomePagePlugin)
        {
            PageTitle = pageTitle;
            IsHomePagePlugin = isHomePagePlugin;
        }

        public string PageTitle { get; }

        public bool IsHomePagePlugin { get; }
    }

    /// <summary>
    /// A user operation that the plug-ins may veto (IConsolePluginCanCancel).
    /// </summary>
    public abstract class CancelOperationBase
    {
        /// <summary>
        /// Name of the operation, for the log.
        /// </summary>
        public abstract string OperationName { get; }
    }

    /// <summary>
    /// The user closes the console.
    /// </summary>
    public sealed class CancelOperationApplicationClose : CancelOperationBase
    {
        public override string OperationName => "ApplicationClose";
    }

    /// <summary>
    /// An item of the console's gear menu.
    /// </summary>
    public class GearMenuItem
    {
        public GearMenuItem(string header, ICommand command)
        {
            Header = header;
            Command = command;
        }

        public string Header { get; }

        public ICommand Command { get; }
    }

    /// <summary>
    /// The items of the console's gear menu, in display order.
    /// </summary>
    internal sealed class GearMenu : IGearMenu
    {
        public ObservableCollection<GearMenuItem> GearMenuItems { get; } = new ObservableCollection<GearMenuItem>();

        public void AddGearMenuItem(GearMenuItem gearMenuItem, int indexPosition)
        {
            Microsoft.Requires.NotNull(gearMenuItem, nameof(gearMenuItem));
            GearMenuItems.Insert(Math.Max(0, Math.Min(indexPosition, GearMenuItems.Count)), gearMenuItem);
        }

        public void RemoveGearMenuItem(GearMenuItem gearMenuItem) => GearMenuItems.Remove(gearMenuItem);

        public GearMenuItem FindGearMenuItem(string header) => GearMenuItems.FirstOrDefault(i => i.Header == header);
    }

    /// <summary>
    /// How the console was started last (new window, home page, a page of an existing window).
    /// </summary>
    internal sealed class ConsoleLaunchInfo : IConsoleLaunchInfoInternal
    {
        public event EventHandler ConsoleLaunchTypeChanged;

        public BaseConsoleLaunchType ConsoleLaunchType { get; private set; }

        public void UpdateConsoleLaunchType(BaseConsoleLaunchType baseConsoleLaunchType, ILog log)
        {
            ConsoleLaunchType = baseConsoleLaunchType;
            log?.Info($"console launch type is now {baseConsoleLaunchType?.GetType().Name}");
            ConsoleLaunchTypeChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A timer on the UI thread's dispatcher.
    /// </summary>
    internal sealed class DispatcherTimerWrapper : IDispatcherTimerWrapper
    {
        private readonly DispatcherTimer timer = new DispatcherTimer();

        public DispatcherTimerWrapper()
        {
            timer.Tick += (s, e) => Elapsed?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler Elapsed;

        public void Start(TimeSpan interval)
        {
            timer.Interval = interval;
            timer.Start();
        }

        public void Stop() => timer.Stop();
    }

    /// <summary>
    /// Watches the thread pool of the console: every minute it logs the threads in use and warns when few are
    /// left, since the console's plug-ins and dispatcher work on it.
    /// </summary>
    public interface IThreadPoolMonitor : IDisposable
    {
        int AvailableWorkerThreads { get; }
    }

    internal sealed class ThreadPoolMonitor : IThreadPoolMonitor
    {
        private static readonly TimeSpan Interval = TimeSpan.FromMinutes(1);
        private readonly ILog log;
        private readonly Timer timer;

        public ThreadPoolMonitor(ILogFactory logFactory)
        {
            log = logFactory?.CreateLogger("ThreadPool", typeof(ThreadPoolMonitor));
            timer = new Timer(_ => Check(), null, Interval, Interval);
        }

        public int AvailableWorkerThreads
        {
            get
            {
                ThreadPool.GetAvailableThreads(out int workers, out _);
                return workers;
            }
        }

        public void Dispose() => timer.Dispose();

        private void Check()
        {
            ThreadPool.GetMaxThreads(out int maxWorkers, out _);
            int available = AvailableWorkerThreads;
            if (available < maxWorkers / 10)
            {
                log?.Warning($"thread pool nearly exhausted: {available} of {maxWorkers} worker threads left");
            }
            else
            {
                log?.Trace($"thread pool: {maxWorkers - available} of {maxWorkers} worker threads in use");
            }
        }
    }

    /// <summary>
    /// Management of the product's services by the console.
    /// </summary>
    public interface IServiceManagement
    {
    }
}

namespace DaldeLix.UX.WPF.ServiceManagement
{
    internal sealed class ServiceManagement : IServiceManagement
    {
    }
}
