namespace Torritix.TrustedDevice.Console
{
    using System.Windows;
    using System.Windows.Controls;
    using DaldeLix.Common;
    using DaldeLix.UX.WPF;
    using DaldeLix.UX.WPF.Controls;
    using Torritix.TrustedDevice.Console.Views;

    /// <summary>
    /// The layout of the trusted-device console window (it replaces the framework's default IWindowLayout, see
    /// App): the masthead on top; below it the side bar with the device details and links (<see cref="ContentWindow"/>)
    /// and, beside it, the frame with the pages (the home page is the Dashboard), the background content behind the
    /// frame and the full takeover content over everything.
    /// </summary>
    public sealed class CustomWindow : IWindowLayout
    {
        public CustomWindow(IConsoleConfig consoleConfig, ILogFactory logFactory)
        {
            Masthead = new UXMasthead { Title = string.IsNullOrEmpty(consoleConfig.WindowText) ? consoleConfig.HeaderText : consoleConfig.WindowText };
            Frame = new UXFrame();
            BackgroundContent = new UXContentControl();
            FullTakeoverContent = new UXContentControl { Visibility = Visibility.Collapsed };
            SideBar = new ContentWindow(logFactory);

            var grid = new Grid();
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            Place(grid, Masthead, 0, 0, columnSpan: 2);
            Place(grid, SideBar, 1, 0);
            Place(grid, BackgroundContent, 1, 1);
            Place(grid, Frame, 1, 1);
            Place(grid, FullTakeoverContent, 0, 0, rowSpan: 2, columnSpan: 2);
            Content = grid;
        }

        public UIElement Content { get; }

        public UXMasthead Masthead { get; }

        public UXFrame Frame { get; }

        public UXContentControl FullTakeoverContent { get; }

        public UXContentControl BackgroundContent { get; }

        /// <summary>The side bar with the device details and links.</summary>
        public ContentWindow SideBar { get; }

        private static void Place(Grid grid, UIElement element, int row, int column, int rowSpan = 1, int columnSpan = 1)
        {
            Grid.SetRow(element, row);
            Grid.SetColumn(element, column);
            Grid.SetRowSpan(element, rowSpan);
            Grid.SetColumnSpan(element, columnSpan);
            grid.Children.Add(element);
        }
    }
}
