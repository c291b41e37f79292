/*
 * Persists a window's normal size, position and maximized state to a JSON file and reapplies them
 * on the next launch. The constructor sets the minimum sizes, restores from the file, then hooks
 * Closing so a save runs whenever the window closes. Saved bounds are applied only if they reach
 * well inside the virtual screen. Both save and restore swallow every exception, so a missing,
 * locked or malformed file leaves the window with its current bounds.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text.Json;
using System.Windows;

namespace Torritix.TrustedDevice.Console.WindowLayouts
{
    /// <summary>
    /// Saves and restores the Console window position across launches using json file.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ResponsiveWindowLayout
    {
        private readonly Window _window;

        /// <summary>
        /// Used only when writing; reading uses default options, which still match because the same
        /// property names are written. With no converter added, State is stored as the enum's
        /// number.
        /// </summary>
        private static readonly JsonSerializerOptions s_jsonOptions;

        static ResponsiveWindowLayout()
        {
            s_jsonOptions = new JsonSerializerOptions
            {
                WriteIndented = true
            };
        }

        [ExcludeFromCodeCoverage]
        internal class WindowPositionState
        {
            public double Width { get; set; }
            public double Height { get; set; }
            public double Top { get; set; }
            public double Left { get; set; }
            public WindowState State { get; set; }
        }

        /// <summary>
        /// Static, so every instance and every window using this class reads and writes the same
        /// file under the user's local application data folder.
        /// </summary>
        private static readonly string SettingsFilePath = Path.Combine(
            [
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "Torritix",
                    "TrustedDevice",
                    "Console",
                    "windowlayout.json"
            ]);

        /// <summary>
        /// Creates the layout handler for the given window and restores the saved size/position.
        /// </summary>
        public ResponsiveWindowLayout(Window window)
        {
            _window = window ?? throw new ArgumentNullException(nameof(window));

            _window.MinWidth = WindowLayoutConfig.MinDefaultWindowWidth;
            _window.MinHeight = WindowLayoutConfig.MinDefaultWindowHeight;

            RestoreWindowPosition();

            _window.Closing += OnWindowClosing;
        }



        private void OnWindowClosing(object? sender, CancelEventArgs e)
        {
            SaveWindowPosition();
        }



        /// <summary>
        /// Writes the current window Width, Height, Top, Left and state to the position file.
        /// </summary>
        internal void SaveWindowPosition()
        {
            try
            {
                // When the window is not Normal, its Left, Top, Width and Height describe the
                // maximized or minimized frame, so RestoreBounds supplies the size it returns to;
                // a maximized window therefore reopens over sensible normal bounds.
                Rect normalBounds = _window.WindowState == WindowState.Normal
                    ? new Rect(_window.Left, _window.Top, _window.Width, _window.Height)
                    : _window.RestoreBounds;

                var state = new WindowPositionState
                {
                    Width = normalBounds.Width,
                    Height = normalBounds.Height,
                    Top = normalBounds.Top,
                    Left = normalBounds.Left,
                    State = _window.WindowState
                };

                string? directory = Path.GetDirectoryName(SettingsFilePath);
                // CreateDirectory makes every missing folder on the path, so the first save works
                // on a fresh profile.
                if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                string json = JsonSerializer.Serialize(state, s_jsonOptions);
                File.WriteAllText(SettingsFilePath, json);
            }
            // Ignore errors writing the file
            catch (Exception)
            {
            }
        }



        /// <summary>
        /// Loads the previously saved Width, Height, Top and Left from the position file.
        /// </summary>
        internal void RestoreWindowPosition()
        {
            try
            {
                if (!File.Exists(SettingsFilePath))
                {
                    return;
                }

                string json = File.ReadAllText(SettingsFilePath);
                // Malformed JSON throws and is swallowed below, while the JSON literal null yields
                // null and is skipped here.
                WindowPositionState? state = JsonSerializer.Deserialize<WindowPositionState>(json);
                if (state == null)
                {
                    return;
                }

                // Bounds that no longer reach the screen, for example from a detached monitor, are
                // ignored. With a 1920 by 1080 virtual screen at 0,0, Left 1900 fails because it
                // is not below 1870, while Left 1800 with Width 800 passes.
                if (IsPositionOnScreen(state.Left, state.Top, state.Width, state.Height))
                {
                    // A stored width of 200 becomes 330, so a damaged file cannot shrink the
                    // window below the minimums.
                    _window.Width = Math.Max(state.Width, WindowLayoutConfig.MinDefaultWindowWidth);
                    _window.Height = Math.Max(state.Height, WindowLayoutConfig.MinDefaultWindowHeight);
                    _window.Top = state.Top;
                    _window.Left = state.Left;
                    
                    // Normal bounds are assigned first so un-maximizing returns to them; a saved
                    // Minimized state is not reapplied, and the window opens normal.
                    if (state.State == WindowState.Maximized)
                    {
                        _window.WindowState = WindowState.Maximized;
                    }
                }
            }
            // Ignore missing file or error reading
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Checks whether at least 50px of the window is on a visible screen, so it always stays reachable.
        /// </summary>
        private static bool IsPositionOnScreen(double left, double top, double width, double height)
        {
            double virtualLeft = SystemParameters.VirtualScreenLeft;
            double virtualTop = SystemParameters.VirtualScreenTop;
            double virtualWidth = SystemParameters.VirtualScreenWidth;
            double virtualHeight = SystemParameters.VirtualScreenHeight;

            const double Margin = 50;

            bool horizontalOverlap = (left + width > virtualLeft + Margin) &&
                                     (left < virtualLeft + virtualWidth - Margin);
            bool verticalOverlap = (top + height > virtualTop + Margin) &&
                                   (top < virtualTop + virtualHeight - Margin);

            return horizontalOverlap && verticalOverlap;
        }
    }
}
