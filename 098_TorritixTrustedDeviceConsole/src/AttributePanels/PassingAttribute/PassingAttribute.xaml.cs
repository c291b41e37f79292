/*
 * Code-behind for a user control that does nothing beyond loading its markup.
 */
using System.Windows;
using System.Windows.Controls;
using Torritix.TrustedDevice.Console.ViewModel;

namespace Torritix.TrustedDevice.Console.AttributePanels.PassingAttribute
{
    /// <summary>
    /// Interaction logic for PassingAttribute.xaml
    /// </summary>
    public partial class PassingAttribute : UserControl
    {


        #region Constructor

        public PassingAttribute()
        {
            // Creates the controls and bindings declared in the XAML file.
            InitializeComponent();
        }

        #endregion Constructor
    }
}
