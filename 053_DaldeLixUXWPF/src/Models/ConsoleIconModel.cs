using System.Windows.Input;
using System.Windows.Media;

using CommunityToolkit.Mvvm.ComponentModel;

using DaldeLix.UX.WPF.Controls;

namespace DaldeLix.UX.WPF.Models
{
    /// <summary>
    /// Provides a view model for the framework console icon
    /// </summary>
    public class ConsoleIconModel : ObservableObject
    {
        /// <summary>
        /// Each setter raises PropertyChanged only when the value actually changes, so bindings
        /// refresh only on real changes.
        /// </summary>
        private UXFrameIconType _iconType;
        private string? _narrationText;
        /// <summary>
        /// A custom geometry sits alongside IconType. Which of the two is drawn is decided by the
        /// consuming control.
        /// </summary>
        private Geometry? _customIcon;
        private ICommand? _iconCommand;
        private string? _tooltipText;

        /// <summary>
        /// Returns the text used by screen reader.
        /// </summary> 
        public string? NarrationText
        {
            get => _narrationText;

            // Keep this text in step with TooltipText so that screen reader users get the same
            // information as sighted users.
            set => SetProperty(ref _narrationText, value);
        }

        /// <summary>
        /// Returns the text used for the icon tooltip.
        /// </summary>
        public string? TooltipText
        {
            get => _tooltipText;

            set => SetProperty(ref _tooltipText, value);
        }

        /// <summary>
        /// Gets/Sets the command invoked when the icon is clicked.
        /// </summary>
        public ICommand? IconClickCommand
        {
            get => _iconCommand;

            set => SetProperty(ref _iconCommand, value);
        }

        /// <summary>
        /// Gets/Sets the framework icon type.
        /// </summary>
        public UXFrameIconType IconType
        {
            get => _iconType;

            set => SetProperty(ref _iconType, value);
        }

        /// <summary>
        /// Gets/Sets the framework custom icon.
        /// </summary>
        public Geometry? CustomIcon
        {
            get => _customIcon;
            set => SetProperty(ref _customIcon, value);
        }
    }
}
