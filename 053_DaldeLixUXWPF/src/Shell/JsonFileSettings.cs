namespace DaldeLix.UX.WPF
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Text.Json;
    using DaldeLix.Common;

    /// <summary>
    /// The console's settings in a JSON file beside the program ("Program.settings.json"): each settings class
    /// reads the object named after it (a missing file or object gives the class's defaults). SettingsChanged is
    /// raised when the file changes.
    /// </summary>
    internal sealed class JsonFileSettings : IApplicationSettings
    {
        private readonly string path;
        private readonly FileSystemWatcher watcher;

        public JsonFileSettings()
            : this(Path.ChangeExtension((Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location, ".settings.json"))
        {
        }

        public JsonFileSettings(string path)
        {
            this.path = path;
            var directory = Path.GetDirectoryName(path);
            if (Directory.Exists(directory))
            {
                watcher = new FileSystemWatcher(directory, Path.GetFileName(path)) { EnableRaisingEvents = true };
                watcher.Changed += (s, e) => SettingsChanged?.Invoke(this, EventArgs.Empty);
                watcher.Created += (s, e) => SettingsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler SettingsChanged;

        public bool IsDisposed { get; private set; }

        public T GetSettings<T>()
            where T : class, new()
        {
            if (!File.Exists(path))
            {
                return new T();
            }

            using (var document = JsonDocument.Parse(File.ReadAllText(path)))
            {
                return document.RootElement.TryGetProperty(typeof(T).Name, out var section)
                    ? JsonSerializer.Deserialize<T>(section.GetRawText()) ?? new T()
                    : new T();
            }
        }

        public void Dispose()
        {
            watcher?.Dispose();
            IsDisposed = true;
        }
    }
}
