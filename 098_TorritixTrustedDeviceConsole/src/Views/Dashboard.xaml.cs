using System.Windows.Controls;
using Torritix.TrustedDevice.Console.ViewModel;

namespace Torritix.TrustedDevice.Console.Views
{
    /// <summary>
    /// Interaction logic for Dashboard.xaml: the page of the home page plug-in (HomePagePlugin.PageType). The
    /// console creates it once, when the home page is first shown; the view model reads the latest scan.
    /// </summary>
    public partial class Dashboard : Page
    {
        public Dashboard()
        {
            InitializeComponent();
            // HomePagePlugin sets the log factory when the plug-ins load, before the console shows its home page.
            DataContext = new DashBoardViewModel(ViewModelLocator.LogFactory);
        }
    }
}
