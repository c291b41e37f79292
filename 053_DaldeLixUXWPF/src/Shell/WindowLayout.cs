/*
 * Builds the window content once, in the constructor, as a two-row grid and exposes its parts so
 * the shell can fill them; nothing is rebuilt later.
 */
namespace DaldeLix.UX.WPF
{
    using System.Windows;
    using System.Windows.Controls;
    using DaldeLix.UX.WPF.Controls;

    /// <summary>
    /// The console window's default layout: the masthead on top, the page frame below it, the background content
    /// behind the frame and the full takeover content over both.
    /// </summary>
    internal sealed class WindowLayout : IWindowLayout
    {
        public WindowLayout(IConsoleConfig consoleConfig)
        {
            // A null or empty window text falls back to the header text for the masthead title.
            Masthead = new UXMasthead { Title = string.IsNullOrEmpty(consoleConfig.WindowText) ? consoleConfig.HeaderText : consoleConfig.WindowText };
            Frame = new UXFrame();
            BackgroundContent = new UXContentControl();
            // Starts collapsed so the takeover overlay covers nothing until something makes it
            // visible.
            FullTakeoverContent = new UXContentControl { Visibility = Visibility.Collapsed };

            var grid = new Grid();
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            Grid.SetRow(Masthead, 0);
            Grid.SetRow(BackgroundContent, 1);
            // Background and frame share row 1; because the background is added first, it is drawn
            // underneath the frame.
            Grid.SetRow(Frame, 1);
            Grid.SetRow(FullTakeoverContent, 0);
            // Spanning both rows from row 0 lets the takeover cover the masthead too, and since it
            // is added last it is drawn on top.
            Grid.SetRowSpan(FullTakeoverContent, 2);
            grid.Children.Add(Masthead);
            grid.Children.Add(BackgroundContent);
            grid.Children.Add(Frame);
            grid.Children.Add(FullTakeoverContent);
            Content = grid;
        }

        public UIElement Content { get; }

        public UXMasthead Masthead { get; }

        public UXFrame Frame { get; }

        public UXContentControl FullTakeoverContent { get; }

        public UXContentControl BackgroundContent { get; }
    }
}
