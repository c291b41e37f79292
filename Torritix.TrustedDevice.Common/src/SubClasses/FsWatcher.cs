/*
 * Watches one folder at a time for file-name changes that match a pattern, forwarding rename and
 * delete notifications to handlers supplied by the caller. StartWatching first tears down any
 * earlier watcher, so each call replaces the previous folder, pattern and handlers. StopWatching
 * can be called any number of times.
 */
using System;
using System.IO;

namespace Torritix.TrustedDevice.Common.SubClasses
{
    /// <summary>
    /// Watches a folder for renamed and deleted files of a pattern and hands them to callbacks.
    /// </summary>
    public class FsWatcher
    {
        private readonly ILogHelper _logHelper;
        private FileSystemWatcher _watcher;

        public FsWatcher(ILogHelper logHelper)
        {
            _logHelper = logHelper;
        }

        public void StartWatching(string folder, string filter, bool includeSubdirectories, RenamedEventHandler renamed, FileSystemEventHandler deleted)
        {
            // Removes the previous watcher first, so its handlers stop firing and two watchers
            // never report the same change.
            StopWatching();
            // Nothing happens if the folder already exists. FileSystemWatcher's constructor throws
            // for a folder that does not exist.
            Directory.CreateDirectory(folder);
            // NotifyFilter.FileName limits notifications to name changes such as renames and
            // deletes. Writes to file contents raise nothing.
            _watcher = new FileSystemWatcher(folder, filter)
            {
                IncludeSubdirectories = includeSubdirectories,
                NotifyFilter = NotifyFilters.FileName
            };
            if (renamed != null)
            {
                _watcher.Renamed += renamed;
            }

            if (deleted != null)
            {
                _watcher.Deleted += deleted;
            }

            // Events are turned on only after both handlers are attached, so no event arrives
            // before its handler.
            _watcher.EnableRaisingEvents = true;
            _logHelper?.LogDebug($"Watching {Path.Combine(folder, filter)}");
        }

        public void StopWatching()
        {
            if (_watcher != null)
            {
                _watcher.EnableRaisingEvents = false;
                _watcher.Dispose();
                // Clearing the field makes later StopWatching calls do nothing.
                _watcher = null;
            }
        }
    }
}
