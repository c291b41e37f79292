using System;
using System.Windows;
using DaldeLix.Common;
using Torritix.TrustedDevice.Console.Model;
using Torritix.TrustedDevice.Console.ViewModel;

namespace Torritix.TrustedDevice.Console.Views
{
    /// <summary>
    /// Interaction logic for ShowCustomerMessage.xaml: the details window of a check that needs an action.
    /// </summary>
    public partial class ShowCustomerMessage : Window
    {
        public ShowCustomerMessage(SecurityScoreDetails securityScoreDetails, ILog log)
        {
            InitializeComponent();
            DataContext = new ShowCustomerMessageViewModel(securityScoreDetails, log);
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// ConsoleHelper dims the owner while the details are open.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            if (Owner != null)
            {
                Owner.Opacity = 1;
            }

            base.OnClosed(e);
        }
    }
}
