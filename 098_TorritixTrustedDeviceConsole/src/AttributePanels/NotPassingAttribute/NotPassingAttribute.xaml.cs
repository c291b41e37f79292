/*
 * Code-behind for a user control whose only logic is loading its markup.
 */
using System.Windows;
using System.Windows.Controls;
using Torritix.TrustedDevice.Console.ViewModel;

namespace Torritix.TrustedDevice.Console.AttributePanels.NotPassingAttribute
{
    /// <summary>
    /// Interaction logic for NotPassingAttribute.xaml
    /// </summary>
    public partial class NotPassingAttribute : UserControl
    {


        #region Constructor

        public NotPassingAttribute()
        {
            // Builds the visual tree declared in the paired XAML file.
            InitializeComponent();
        }

        #endregion Constructor
       
    }
}
