using System.Windows.Controls;
using DaldeLix.Common;
using Torritix.TrustedDevice.Console.ViewModel;

namespace Torritix.TrustedDevice.Console.Views
{
    /// <summary>
    /// Interaction logic for ContentWindow.xaml: the side bar CustomWindow puts beside the console's pages.
    /// </summary>
    public partial class ContentWindow : UserControl
    {
        public ContentWindow(ILogFactory logFactory)
        {
            InitializeComponent();
            DataContext = new ContentWindowViewModel(logFactory);
        }
    }
}
